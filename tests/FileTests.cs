/*
 * Checks the file helpers of McUtil in the work folder: folder creation, copying, opening and
 * renaming with a timeout, path joining and splitting, whole-file reading, share connection and
 * time-stamped names. Inputs use both kinds of slash, while the expected values use backslashes
 * and keep a trailing separator on folders.
 */
using System;
using System.IO;
using McCommon;
using Xunit;

namespace McTimeTests
{
    public class FileTests
    {
        public FileTests()
        {
            WorkFolder.Enter();
        }

        [Fact]
        public void CheckDirectory_CreatesEveryLevel()
        {
            McUtil.CheckDirectory("C:/McT/a/b");
            Assert.True(Directory.Exists(@"C:\McT\a\b\"));
        }

        [Fact]
        public void CopyFile_CopiesOnceAndCopyFileWhenNothingKeepsTarget()
        {
            File.WriteAllText(@"cpsrc\f.txt", "1");
            McUtil.CopyFile("cpsrc", "cpdst", "f.txt");
            Assert.True(McUtil.ExistsFile("cpdst", "f.txt"));
            // The target now exists, so a second CopyFile is expected to throw IOException instead
            // of overwriting.
            Assert.Throws<IOException>(() => McUtil.CopyFile("cpsrc", "cpdst", "f.txt"));

            File.WriteAllText(@"cpsrc\f.txt", "2");
            // The source now holds 2; CopyFileWhenNothing is expected to keep the existing target
            // at 1 and to copy only into cpnew, where nothing is there yet.
            McUtil.CopyFileWhenNothing("cpsrc", "cpdst", "f.txt");
            Assert.Equal("1", File.ReadAllText(@"cpdst\f.txt"));
            McUtil.CopyFileWhenNothing("cpsrc", "cpnew", "f.txt");
            Assert.Equal("2", File.ReadAllText(@"cpnew\f.txt"));
        }

        [Fact]
        public void OpenFileWithTimeout_OpensGivesSizeOrNull()
        {
            long size;
            // With timeout 0, a missing file is expected to give null rather than an exception.
            Assert.Null(McUtil.OpenFileWithTimeout("open", "none.txt", FileMode.Open, FileAccess.Read, FileShare.Read, 0, out size));

            File.WriteAllText(@"open\f.txt", "abc");
            using (FileStream fs = McUtil.OpenFileWithTimeout("open", "f.txt", FileMode.Open, FileAccess.Read, FileShare.None, 0, out size))
            {
                Assert.NotNull(fs);
                Assert.Equal(3, size);
                // 排他中は待ち時間を過ぎると null
                Assert.Null(McUtil.OpenFileWithTimeout("open", "f.txt", FileMode.Open, FileAccess.Read, FileShare.Read, 0, out size));
            }
        }

        [Fact]
        public void RenameFileWithTimeout_FailsWhenTargetExists()
        {
            File.WriteAllText("ren_a.txt", "a");
            File.WriteAllText("ren_c.txt", "c");
            Assert.True(McUtil.RenameFileWithTimeout("ren_a.txt", "ren_b.txt", 0));
            Assert.Equal("a", File.ReadAllText("ren_b.txt"));
            // ren_b.txt exists after the first rename, so renaming onto it is expected to return
            // false.
            Assert.False(McUtil.RenameFileWithTimeout("ren_c.txt", "ren_b.txt", 0));
        }

        [Fact]
        public void GetDirectPath_JoinsOnlyRelativePaths()
        {
            // A path starting with a slash is rooted, so it comes back with backslashes instead of
            // being joined to the base.
            Assert.Equal(@"\x\y", McUtil.GetDirectPath(@"C:\base", "/x/y"));
            Assert.Equal(@"D:\x", McUtil.GetDirectPath(@"C:\base", @"D:\x"));
            // Relative paths are joined and the . segment is dropped.
            Assert.Equal(@"C:\base\x", McUtil.GetDirectPath(@"C:\base", @".\x"));
            Assert.Equal(@"C:\base\x\y", McUtil.GetDirectPath("C:/base", "x/y"));
        }

        [Fact]
        public void SplitFilePath_SplitsAtLastSeparator()
        {
            string folder;
            Assert.Equal("b.txt", McUtil.SplitFilePath("C:/a/b.txt", out folder));
            // The folder keeps its trailing separator; a path ending in a separator gives an empty
            // name, and one with no separator gives an empty folder.
            Assert.Equal(@"C:\a\", folder);
            Assert.Equal("", McUtil.SplitFilePath(@"C:\a\", out folder));
            Assert.Equal(@"C:\a\", folder);
            Assert.Equal("b.txt", McUtil.SplitFilePath("b.txt", out folder));
            Assert.Equal("", folder);
        }

        [Fact]
        public void ReadFileBytes_ReadsWholeFile()
        {
            byte[] data = new byte[100000];
            // Seed 1 makes the 100,000 bytes the same on every run.
            new Random(1).NextBytes(data);
            File.WriteAllBytes("bytes.bin", data);
            Assert.Equal(data, McUtil.ReadFileBytes("bytes.bin"));
        }

        [Fact]
        public void ConnectShareFolder_LocalPathNeedsNoConnection()
        {
            using (ConnectShareFolder share = new ConnectShareFolder(WorkFolder.Path, "user", "pw"))
            {
                Assert.True(share.Connect());
            }
        }

        [Fact]
        public void EditFileName_InsertsTimeBeforeFirstDot()
        {
            // The stamp is eight date digits, an underscore and six time digits; with no dot it is
            // appended at the end.
            Assert.Matches(@"^a\d{8}_\d{6}\.tar\.gz$", McUtil.EditFileName("a.tar.gz"));
            Assert.Matches(@"^\d{8}_\d{6}\.cfg$", McUtil.EditFileName(".cfg"));
            Assert.Matches(@"^a\d{8}_\d{6}$", McUtil.EditFileName("a"));
        }
    }
}
