/*
 * Caches assembly load results in one static map shared across the process, keyed by file path.
 * Each entry holds a success flag, a message, the raw bytes, a version date and an instance slot.
 * Callers use Contains or Get to look up a path, Add to store or replace an entry, and GetLastDate
 * to read its version date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rallelix.Framework.Browser
{
    public class AssemblyPack
    {
        public string FilePath;
        public bool OK;
        public string Message;
        public byte[] Bytes;
        public DateTime VersionDate;
        public object Instance;

        /// <summary>
        /// Leaves Bytes null and VersionDate at DateTime.MinValue.
        /// </summary>
        public AssemblyPack(string _FilePath, bool _OK, string _Message)
        {
            FilePath = _FilePath;
            OK = _OK;
            Message = _Message;
        }

        public AssemblyPack(string _FilePath, bool _OK, string _Message, byte[] _Bytes, DateTime _VersionDate)
        {
            FilePath = _FilePath;
            OK = _OK;
            Message = _Message;
            Bytes = _Bytes;
            VersionDate = _VersionDate;
        }
    }

    public static class AssemblyPacks
    {
        /// <summary>
        /// Keys use the default case-sensitive string comparison, so paths that differ only in case
        /// are separate entries.
        /// </summary>
        static Dictionary<string, AssemblyPack> list = new Dictionary<string, AssemblyPack>();


        public static bool Contains(string FilePath)
        {
            return list.ContainsKey(FilePath);
        }

        public static void Add(string FilePath, AssemblyPack pack)
        {
            // Replacing an existing key also shows a message box, which blocks the calling thread
            // until it is closed.
            if (list.ContainsKey(FilePath))
            {
                list[FilePath] = pack;
                MessageBox.Show("화면이 업데이트 되었습니다.");
            }
            else
                list.Add(FilePath, pack);
        }

        public static AssemblyPack Get(string FilePath)
        {
            // Returns null for an unknown path instead of throwing, as the indexer would.
            return list.ContainsKey(FilePath) ? list[FilePath] : null;
        }

        public static DateTime GetLastDate(string FilePath)
        {
            if (list.ContainsKey(FilePath))
            {
                return list[FilePath].VersionDate;
            }
            else
            {
                // An unknown path gives the fixed date 1601-01-01 01:01:01 instead of an
                // exception.
                return new DateTime(1601, 1, 1, 1, 1, 1);
            }
        }
    }
}
