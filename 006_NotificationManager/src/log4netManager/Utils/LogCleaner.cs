/*
 * Deletes log files in one directory created before a cutoff counted back from now; BaseLogger
 * runs it on a background task for each date-rolling appender, passing MaxSizeRollBackups as days.
 */
using System;
using System.IO;

namespace log4netManager.Utils
{
    public static class LogCleaner
    {
        /// <summary>
        /// 날짜 기준 타입
        /// </summary>
        public enum EKeepDateType
        {
            Hour,
            Day,
            Month,
            Year
        }

        /// <summary>
        /// 유지시킬 로그기간 설정, 파일명기준
        /// </summary>
        /// <param name="logPath"> 로그 파일이 있는 경로명</param>
        /// <param name="keepsVal"> 삭제 기준 시간 </param>
        /// <param name="dateType"> 시간 기준 타입 </param>
        public static void DeleteOldLogFiles(string logPath, int keepsVal, EKeepDateType dateType = EKeepDateType.Month)
        {
            try
            {
                //Get KeepDate from keepsVal
                DateTime keepDateTime = DateTime.Now;

                // Example: keepsVal 7 with Day at 10:00 on the 15th gives a cutoff of 10:00 on the
                // 8th; zero makes the cutoff now.
                switch (dateType)
                {
                    case EKeepDateType.Hour:
                        keepDateTime = keepDateTime.AddHours(keepsVal * (-1));
                        break;
                    case EKeepDateType.Day:
                        keepDateTime = keepDateTime.AddDays(keepsVal * (-1));
                        break;
                    case EKeepDateType.Month:
                        keepDateTime = keepDateTime.AddMonths(keepsVal * (-1));
                        break;
                    case EKeepDateType.Year:
                        keepDateTime = keepDateTime.AddYears(keepsVal * (-1));
                        break;
                }

                DirectoryInfo di = new DirectoryInfo(logPath);
                // Matches rolled names such as app.log.1 too; subdirectories are not searched.
                FileInfo[] delFiles = di.GetFiles("*.log*");

                foreach (var files in delFiles)
                {
                    // Age comes from creation time, not from the date in the file name.
                    if (files.CreationTime < keepDateTime) files.Delete();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
