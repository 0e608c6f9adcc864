/*
 * Finds the folder of the running program from the entry assembly's location.
 */
using System.Reflection;

using McCommon;

namespace McTimeLib
{
    public class SetInitialize
    {
        public SetInitialize()
        {
        }

        private string GetApplicationFolder()
        {
            // 実行パス取得
            string fullPath = Assembly.GetEntryAssembly().Location;

            // データチェック
            int pos = McUtil.SerchRigthLenB(fullPath, @"\");

            // pos is the 1-based position of the last backslash, so pos-1 bytes give the folder
            // without it: C:\App\x.exe gives C:\App.
            return (McUtil.GetStringB(fullPath, pos - 1));
        }

    }
}
