/*
 * Writes a snapshot of the machine's system information to a text file under the roaming
 * application-data folder. A caller sets the SystemInformation property and then calls
 * WriteSystemInfoFile. That method creates or empties the file and writes the OS, CPU, memory and
 * browser version, then one entry per drive, then the user's administrator and UAC flags. Every
 * failure reaches the caller as a ServiceAppException with level Fatal and code SystemInfo.
 */
using System;
using ServiceApp.Common.Exception;
using System.IO;
using System.Text;


namespace ServiceApp.Common.Controller
{
    public class SystemInfomationWriter
    {
        /// <summary>
        /// Labels written in square brackets before each value; the drive keys below are written
        /// without brackets inside a drive entry.
        /// </summary>
        private const string OS                = "OS";
        private const string CPU               = "CPU";
        private const string MEMORY            = "Memory";
        private const string INTERNET_EXPLORER = "Internet Explorer";
        private const string DRIVE             = "Drive";

        private const string DRIVE_TYPE        = "DriveType";
        private const string DISK_CAPACITY     = "Disk Capacity";
        private const string DISK_CAPACITY_USAGE = "Disk Capacity Usage";

        private const string ADMINISTRATOR     = "Administrator";
        private const string UAC               = "UAC";


        private ServiceApplication.SystemInformation.SystemInformation _systemInformation;
        public ServiceApplication.SystemInformation.SystemInformation SystemInformation 
        {
            get
            {
                return this._systemInformation;
            }
            set 
            {
                this._systemInformation = value;
            }
        }

        public void WriteSystemInfoFile()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace,NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                // A missing snapshot gets its own ServiceAppException, which the first catch
                // rethrows as it is instead of wrapping it a second time.
                if (this._systemInformation == null)
                {
                    string errorStr = "SystemInformation Error ( SystemInformation is null )";
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errorStr);

                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.SystemInfo);
                }

                // The folder is not created here; if it does not exist, File.Create fails and the
                // general catch wraps the error.
                string filepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                         @"\DRAVONOR\YearAlbum\Log\SystemInfo.txt";

                // Both branches leave an empty file, so the append-mode writer below produces only
                // this run's content.
                if (!File.Exists(filepath))
                {
                    using (FileStream filestream = File.Create(filepath))
                    {
                        filestream?.Close();
                    }
                }
                else
                {
                    File.Delete(filepath);
                    using (FileStream filestream = File.Create(filepath))
                    {
                        filestream?.Close();
                    }
                }
                // Output is a single line of tab-separated entries such as
                // [OS]value<TAB>[CPU]value<TAB>. Each drive is written as
                // [Drive]letter,DriveType:type,Disk Capacity:total,Disk Capacity Usage:free.
                using (StreamWriter streamwriter = new StreamWriter(filepath, true, Encoding.UTF8))
                {
                    streamwriter.Write("[" + OS + "]" + this.SystemInformation.Os + "\t");
                    streamwriter.Write("["+ CPU + "]" + this.SystemInformation.Cpu + "\t");
                    streamwriter.Write("[" + MEMORY + "]" + this.SystemInformation.TotalPhysicalMemory + "\t");
                    streamwriter.Write("[" + INTERNET_EXPLORER + "]" + this.SystemInformation.IeVersion + "\t");

                    foreach ( ServiceApplication.SystemInformation.Drive drive in this.SystemInformation.Drives )
                    {
                        streamwriter.Write("[" + DRIVE + "]" + drive.Letter + "," + DRIVE_TYPE + ":" + drive.Type + "," +
                                            DISK_CAPACITY + ":" + drive.Total + "," + DISK_CAPACITY_USAGE + ":" + drive.Free + "\t");
                    }
                    // UserAccount is dereferenced without a check; a null there becomes a
                    // NullReferenceException, which the general catch wraps.
                    streamwriter.Write("[" + ADMINISTRATOR + "]" + this.SystemInformation.UserAccount.IsAdministrator + "\t");
                    streamwriter.Write("[" + UAC + "]" + this.SystemInformation.UserAccount.IsUac + "\t");

                    streamwriter.Close();
                }
            }
            catch ( ServiceAppException )
            {
                throw;
            }
            catch (System.Exception e)
            {
                // Any other failure is logged with its full text and wrapped, with the original
                // kept as the inner exception.
                string errorStr = "WriteSystemInfoFile Error";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errorStr);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.SystemInfo,errorStr, e);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace,NorsaVex.Interfaces.LogMessage.End);
            }
        }
    }
}
