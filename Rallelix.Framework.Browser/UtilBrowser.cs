/*
 * Loads and saves XML configuration DataSets, creates form and popup objects from assembly bytes,
 * and compares local file times with a server to detect and fetch updates. In live mode,
 * LoadAssembly builds a folder under the startup path and passes it to LoadAssemblyFile. That
 * method calls AssemblyDownload, which asks GWBase for bytes and reuses cached bytes from
 * AssemblyPacks when the server answers "LastVersion". The bytes are then loaded, and the public
 * class whose full name equals the file name is instantiated. Live loading and every update method
 * use GWBase, so the instance must be built with the constructor that takes a gateway.
 */
using System;
using System.IO;
using System.Reflection;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Rallelix.Framework.Library;

namespace Rallelix.Framework.Browser
{
    public class UtilBrowser
    {
        /// <summary>
        /// The update scans compare this name case-insensitively to skip the updater itself, and
        /// UpdateDownloadUpdater uses it as its only search pattern.
        /// </summary>
        private string UpdaterFileName = "RallelixUpdater.exe";

        /// <summary>
        /// Stays null when the parameterless constructor is used, so AssemblyDownload and the
        /// update methods then fail on their first use of it.
        /// </summary>
        public WebServiceBase GWBase = null;

        public UtilBrowser() { }

        /// <summary>
        /// A null gateway is rejected here so later server calls never meet a null GWBase through
        /// this constructor.
        /// </summary>
        public UtilBrowser(WebServiceBase _GWBase)
        {
            if (_GWBase == null)
                throw new Exception("GWBase 가 NULL 일수 없습니다.");

            this.GWBase = _GWBase;
        }

        /// <summary>
        /// 환경설정 파일을 로드한다.
        /// </summary>
        /// <param name="_ConfigFile">파일명</param>
        /// <returns>데이터셋</returns>
        public static DataSet LoadConfigFile(string _BasePath,string _ConfigFile)
        {
            if (SF.IsNullOrEmpty(_BasePath))
                throw new Exception("실행경로가 없습니다.");

            if (SF.IsNullOrEmpty(_ConfigFile))
                throw new Exception("환경설정 파일명이 없습니다.");

            // Joined with a backslash rather than Path.Combine, so "C:\App" and "Config.xml" give
            // "C:\App\Config.xml", and a trailing separator on _BasePath would be doubled.
            string sFullPath = _BasePath + @"\" + _ConfigFile;
            // Used only to name the file in the error message.
            string sFileName = Path.GetFileNameWithoutExtension(sFullPath);

            if (!File.Exists(sFullPath))
                throw new Exception("환경설정 파일(" + sFileName + ")이 없습니다." + "\n" + "경로 : " + sFullPath);

            DataSet dsConfig = new DataSet();
            dsConfig.ReadXml(sFullPath);

            return dsConfig;
        }

        /// <summary>
        /// 환경설정 파일을 저장한다.
        /// </summary>
        /// <param name="_ConfigFile">파일명</param>
        /// <param name="_dsConfig">환경설정 데이터셋</param>
        /// <returns>성공여부</returns>
        public static bool SaveConfigFile(string _BasePath, string _ConfigFile, DataSet _dsConfig)
        {
            if (SF.IsNullOrEmpty(_BasePath))
                throw new Exception("실행경로가 없습니다.");

            if (SF.IsNullOrEmpty(_ConfigFile))
                throw new Exception("환경설정 파일명이 없습니다.");

            // Built the same way as in LoadConfigFile, so both methods address the same file for
            // the same arguments.
            string sFullPath = _BasePath + @"\" + _ConfigFile;

            if (File.Exists(sFullPath))
            {
                // Clears attributes such as read-only so WriteXml can overwrite an existing file.
                File.SetAttributes(sFullPath, FileAttributes.Normal);
            }

            try
            {
                _dsConfig.WriteXml(sFullPath);
            }
            catch (Exception e)
            {
                throw e;
            }

            // Never returns false; every failure leaves the method as an exception.
            return true;
        }

        /// <summary>
        /// 어셈블리 파일을 로드해서 인스턴스를 반환한다. ( 실시간 다운로드시에만 다운받아서 생성한다. 아니면 로컬에서 생성)
        /// </summary>
        /// <param name="eFormType">폼형식</param>
        /// <param name="ModuleID">모듈명, 경로까지(실시간 경로예 : 품목/기초정보/품목정보등록)</param>
        /// <param name="Live">실시간 형식여부</param>
        /// <param name="FileName">파일명(폼 ID, 메소드이름은 제외)</param>
        /// <param name="obj">인스턴스</param>
        public void LoadAssembly(FormType eFormType, bool Live, string ModuleID, string FileName, ref object obj)
        {
            // Stays empty when Live is false, so FileName is then used exactly as the caller gave
            // it.
            string AssemblyFolder = "";

            try
            {
                // Any other FormType value matches no case and leaves obj unchanged.
                switch (eFormType)
                {
                    case FormType.Form:
                        if (Live)
                        {
                            // For ModuleID "Item" this gives
                            // "<StartupPath>\FormAssembly\Form\Item\", and the folder is created
                            // if absent.
                            AssemblyFolder = Application.StartupPath + @"\FormAssembly\Form" + "\\" + ModuleID + "\\";
                            if (!Directory.Exists(AssemblyFolder))
                                Directory.CreateDirectory(AssemblyFolder);
                        }
                        LoadAssemblyFile(AssemblyFolder + FileName, ref obj, Live);
                        break;
                    case FormType.Popup:
                        if (Live)
                        {
                            AssemblyFolder = Application.StartupPath + @"\FormAssembly\Popup" + "\\";

                            // An empty ModuleID keeps popups directly under the Popup folder.
                            if (ModuleID != "")
                                AssemblyFolder += ModuleID + "\\";

                            if (!Directory.Exists(AssemblyFolder))
                                Directory.CreateDirectory(AssemblyFolder);
                        }
                        LoadAssemblyFile(AssemblyFolder + FileName, ref obj, Live);
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 어셈블리 파일을 읽어서 인스턴스를 생성한다.
        /// </summary>
        /// <param name="strFilePath">파일경로</param>
        /// <param name="obj">인스턴스</param>
        private void LoadAssemblyFile(string strFilePath, ref object obj, bool _Live)
        {
            FileStream fileStream = null;

            Byte[] asm = null;

            AssemblyPack asmPack = null;

            try
            {
                if (_Live)
                {
                    // 실시간인 경우에는 서버에서 다운로드하여 인스턴스 생성
                    asmPack = AssemblyDownload(strFilePath.Replace(Application.StartupPath, ""), ref asm);

                    if (asmPack != null )
                    {
                        // A cached instance from an earlier "YES" load lets a new object of the
                        // same type be made without loading bytes again; when Instance is null,
                        // loading continues with the cached bytes.
                        if (asmPack.Message == "LastVersion" && asmPack.Instance != null)
                        {
                            obj = Activator.CreateInstance(asmPack.Instance.GetType());
                            return;
                        }
                    }
                }
                else
                {
                    // 로컬인 경우에는 로컬 파일을 읽어서 인스턴스 생성
                    if (!File.Exists(strFilePath))
                        throw new Exception(strFilePath + "라이브러리 파일이 없습니다.");

                    // The whole file is read in one Read call into a buffer sized to the file
                    // length.
                    fileStream = new FileStream(strFilePath, FileMode.Open);
                    asm = new Byte[fileStream.Length];
                    fileStream.Read(asm, 0, asm.Length);
                    fileStream.Close();
                    fileStream.Dispose();
                }

                // 로드된 어셈블리를 인스턴스로 변환한다.
                Assembly assembly = Assembly.Load(asm);
                Type objType = null;

                // The file name without extension must equal the type's full name, so
                // "Rallelix.Item.FrmItem.dll" selects the type "Rallelix.Item.FrmItem".
                string strFormName = Path.GetFileNameWithoutExtension(strFilePath);

                foreach (Type type in assembly.GetTypes())
                {
                    // Only public classes are looked at; structs, interfaces and non-public types
                    // are skipped.
                    if (!type.IsClass || !type.IsPublic)
                    {
                        continue;
                    }

                    if (type.FullName == strFormName)
                    {
                        // The match above is case-sensitive, but this lookup ignores case.
                        objType = assembly.GetType(strFormName, false, true);
                    }
                    else
                    {
                        // A class that cannot be made this way (abstract, without a parameterless
                        // constructor, or generic over more than one type) is passed over.
                        if (type.IsGenericType)
                        {
                            if (type.GetGenericArguments().Length == 1)
                                type.MakeGenericType(type);
                        }
                        else if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                            Activator.CreateInstance(type);
                    }
                }

                if (objType == null)
                    throw new Exception("형식을 찾을 수 없습니다.");

                // The matched type needs a parameterless constructor, or this call throws.
                obj = Activator.CreateInstance(objType);

                // 실시간 형식
                if (_Live && asmPack != null)
                {
                    // 메시지가 예스인 경우는 캐시에 담아둔다.
                    if (asmPack.Message == "YES")
                    {
                        asmPack.Instance = obj;
                    }

                    // Stored under the same server-relative path that AssemblyDownload later
                    // passes to Get and GetLastDate.
                    AssemblyPacks.Add(asmPack.FilePath, asmPack);
                }

                assembly = null;
                objType = null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

                // Disposes the stream here as well, for the case where the read threw before the
                // explicit Dispose ran.
                if (fileStream != null)
                    fileStream.Dispose();

                if (asm != null)
                    asm = null;
            }
        }

        public AssemblyPack AssemblyDownload(string _FilePath, ref byte[] asm)
        {
            // Looked up before the server call so that a "LastVersion" reply can reuse this pack's
            // bytes; it may be null.
            AssemblyPack asmPack = AssemblyPacks.Get(_FilePath);

            // Sends the date of the cached copy along with the path, so the server can answer
            // "LastVersion" instead of sending the bytes again.
            object[] objs = GWBase.AssemblyDownload(GWBase._VitualPath, _FilePath, AssemblyPacks.GetLastDate(_FilePath));

            // The reply is read by position: success flag, message, bytes, and, only when bytes
            // are present, a write time at index 3.
            Boolean Success = (Boolean)objs[0];
            String Message = (String)objs[1];
            Byte[] bData = (Byte[])objs[2];

            if (Success == false)
            {
                throw new Exception(Message);
            }
            else if (Message == "FileNotExists")
            {
                throw new Exception(Path.GetFileName(_FilePath) + " 파일 찾을수 없음");
            }
            else if (Message == "LastVersion")
            {
                // "LastVersion" with nothing in the cache leaves no bytes to load, so it is
                // treated as an error.
                if (asmPack == null)
                {
                    throw new Exception("최종버전이 존재하지 않습니다.");
                }
                asm = asmPack.Bytes;
                // The message is overwritten so that LoadAssemblyFile sees "LastVersion" and can
                // reuse the cached instance.
                asmPack.Message = Message;
                return asmPack;
            }
            else if (bData.Length != 0)
            {
                asm = bData;

                DateTime dtLastWriteTime = (DateTime)objs[3];

                // A fresh pack has no Instance; LoadAssemblyFile sets it after loading when the
                // message is "YES".
                return new AssemblyPack(_FilePath, Success, Message, bData, dtLastWriteTime);
            }
            else
                return null;
            
        }


        /// <summary>
        /// Sends the relative name and last write time of every top-level file, plus every file
        /// under runtimes at any depth, and returns the server's answer.
        /// </summary>
        public bool UpdateCheck(string _BasePath)
        {
            DataTable dtCurrentFiles = new DataTable("CurrentFiles");
            dtCurrentFiles.Columns.Add("FileName", typeof(string));
            dtCurrentFiles.Columns.Add("Version", typeof(DateTime));

            string[] files = Directory.GetFiles(_BasePath);
            string runtimesPath = Path.Combine(_BasePath, "runtimes");
            if (Directory.Exists(runtimesPath))
            {
                string[] runtimes = Directory.GetFiles(runtimesPath, "*", SearchOption.AllDirectories);
                files = files.Concat(runtimes).ToArray();
            }

            // ***** 폴더의 파일목록을 구한다. *****
            foreach (string path in files)
            {
                string fileName = Path.GetFileName(path);
                // Makes the path relative, for example "<Base>\runtimes\win\a.dll" becomes
                // "runtimes\win\a.dll".
                string rpath = path.Replace(_BasePath + @"\", "");

                // UPDATER 파일은 검색대상에서 제외한다.
                if (fileName.ToUpper() == UpdaterFileName.ToUpper())
                {
                    continue;
                }

                DataRow dr = dtCurrentFiles.NewRow();
                // The row is added before its values are set, which works because neither column
                // forbids nulls.
                dtCurrentFiles.Rows.Add(dr);

                dr["FileName"] = rpath;
                dr["Version"] = File.GetLastWriteTime(path);
            }

            return GWBase.UpdateCheck(GWBase._VitualPath, dtCurrentFiles);
        }

        /// <summary>
        /// A lighter check that sends only the newest write time among the scanned files rather
        /// than the full list.
        /// </summary>
        public bool UpdateCheckSimple(string _BasePath)
        {
            // If every file is skipped, DateTime.MinValue is sent.
            DateTime lastTime = DateTime.MinValue;
            string[] files = Directory.GetFiles(_BasePath);
            string runtimesPath = Path.Combine(_BasePath, "runtimes");
            if (Directory.Exists(runtimesPath))
            {
                string[] runtimes = Directory.GetFiles(runtimesPath, "*", SearchOption.AllDirectories);
                files = files.Concat(runtimes).ToArray();
            }

            // ***** 폴더의 파일목록을 구한다. *****
            foreach (string path in files)
            {
                string fileName = Path.GetFileName(path);

                // UPDATER 파일은 검색대상에서 제외한다.
                if (fileName.ToUpper() == UpdaterFileName.ToUpper())
                {
                    continue;
                }

                // config파일은 검색대상에서 제외한다.
                if (fileName.ToUpper().EndsWith(".CONFIG"))
                {
                    continue;
                }

                if (fileName.ToUpper().EndsWith(".LOG"))
                {
                    continue;
                }

                // 가장 최근 파일에 대한 날짜를 구한다.
                DateTime dtWriteTime = File.GetLastWriteTime(path);
                if (dtWriteTime > lastTime)
                {
                    lastTime = dtWriteTime;
                }
            }

            return GWBase.UpdateCheckSimple(GWBase._VitualPath, lastTime);
        }

        public bool UpdateDownloadUpdater(string _BasePath)
        {
            DataTable dtCurrentFiles = new DataTable("CurrentFiles");
            dtCurrentFiles.Columns.Add("FileName", typeof(string));
            dtCurrentFiles.Columns.Add("Version", typeof(DateTime));

            // UPDATER 파일만 대상으로 삼는다.
            string[] files = Directory.GetFiles(_BasePath, UpdaterFileName);

            foreach (string path in files)
            {
                string fileName = Path.GetFileName(path);

                DataRow dr = dtCurrentFiles.NewRow();
                dtCurrentFiles.Rows.Add(dr);

                dr["FileName"] = fileName;
                dr["Version"] = File.GetLastWriteTime(path);
            }

            DataTable dtServerItem = GWBase.UpdateDownloadUpdater(GWBase._VitualPath, dtCurrentFiles);

            // An empty server reply means there is nothing to update.
            if (dtServerItem.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                foreach (DataRow dr in dtServerItem.Rows)
                {
                    // Only the first row flagged "Y" is written, and the method returns true right
                    // after it.
                    if (dr["UpdateYN"].ToString() == "Y")
                    {
                        string fileName = dr["FileName"].ToString();
                        string path = Path.Combine(_BasePath, fileName);

                        // A file name from the server must resolve inside _BasePath, so a name
                        // such as "..\x.exe" is rejected.
                        if (!IsInsideFolder(_BasePath, path))
                            throw new Exception(fileName + " 파일 경로가 올바르지 않습니다.");

                        FileUtils.Write((byte[])dr["Assembly"], path);
                        // Setting the server's version time keeps the next comparison from
                        // flagging the same file again.
                        File.SetLastWriteTime(path, (DateTime)dr["Version"]);

                        return true;
                    }
                }

                return false;
            }
        }

        private static bool IsInsideFolder(string _BasePath, string _FullPath)
        {
            // A trailing separator is added so that "C:\App" does not match "C:\AppX\a.exe", and
            // the comparison ignores case.
            string sBase = Path.GetFullPath(_BasePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string sFull = Path.GetFullPath(_FullPath);
            return sFull.StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
