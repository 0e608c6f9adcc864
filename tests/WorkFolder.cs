/*
 * Makes one uniquely named temp folder per run, sets it as the current directory, and lets tests
 * return to it later.
 */
using System;
using System.IO;
using Xunit;

// McConfig と McHttpSettings は静的な状態を持つので、テストは順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace McTimeTests
{
    /// <summary>
    /// プログラムは作業フォルダへ設定とログを書くので、テストは専用の一時フォルダで実行する。
    /// </summary>
    internal static class WorkFolder
    {
        /// <summary>
        /// Initialized once on first access of the class, which also switches the current
        /// directory.
        /// </summary>
        public static readonly string Path = Create();

        private static string Create()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "McTimeTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            Environment.CurrentDirectory = path;
            return path;
        }

        public static void Enter()
        {
            // Sets it again in case the current directory changed since Create ran.
            Environment.CurrentDirectory = Path;
        }
    }
}
