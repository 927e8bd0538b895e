using System;
using System.IO;

namespace LanriLix
{
    public static class Paths
    {
        /// <summary>사용자별 응용 프로그램 데이터 폴더 아래의 LanriLix 폴더</summary>
        public static string AppDataRoothPath { get; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LanriLix");
    }
}
