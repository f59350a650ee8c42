/*
 * Wraps a person cluster and its class and decides whether the person counts as valid, which needs
 * a cluster holding at least four faces. Clone builds a new Person with the same class and a
 * cloned cluster, and turns any failure into a fatal ServiceAppException.
 */
using System;
using ServiceApplication.SchemaClasses.General;
using ServiceApplication.SchemaClasses.Compose;

using NorsaVex.Log;

namespace ServiceApp.Common.Data
{
    public class Person
    {
        /// <summary>
        /// ßèèÂźŒÌŒoó
        /// Œoóà¬Ü é
        /// </summary>
        private const int MIN_RECOGNIZE_FACE_NUM = 4;

        #region ----- o[ -----

        /// <summary>
        /// l¬
        /// </summary>
        private PersonCluster _personCluster;

        /// <summary>
        /// l¬ÌÖoó
        /// </summary>
        private PersonClass _class;

        #endregion

        #region ----- vpeB -----

        /// <summary>
        /// l¬
        /// </summary>
        public PersonCluster PersonCluster
        {
            get { return _personCluster; }
            set { _personCluster = value; }
        }

        /// <summary>
        /// l¬ÌÖoó
        /// </summary>
        public PersonClass Class
        {
            get { return _class; }
            set { _class = value; }
        }

        /// <summary>
        /// ìekæóÌÖÎÛÉÈénŒÌžŒð³óÅŽŸêÄé©
        /// </summary>
        public bool IsValidPerson
        {
            get
            {
                // A missing cluster or a missing face array means the person is not valid.
                if (_personCluster == null || _personCluster.PersonClusterFace == null)
                {
                    return false;
                }
                // Fewer than MIN_RECOGNIZE_FACE_NUM faces is not enough, e.g. 3 faces gives false,
                // while 4 or more gives true.
                if (_personCluster.PersonClusterFace.Length < MIN_RECOGNIZE_FACE_NUM)
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region ----- Ö· -----

        /// <summary>
        /// vC¹Ì.
        /// </summary>
        public Person Clone()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00011_Process_Start);
            Person rv = new Person();
            try
            {
                // rv is replaced here, and the instance created above is discarded.
                rv = new Person();
                // Class is assigned as is, while the cluster is copied through its own Clone.
                rv.Class = Class;
                // A null PersonCluster throws a NullReferenceException here, which the last catch
                // turns into a fatal error with ErrorCode.System.
                rv.PersonCluster = PersonCluster.Clone();
            }
            catch (System.IO.IOException e)
            {
                // IO and access errors map to ErrorCode.IO and memory errors to
                // ErrorCode.OutOfMemory, all Fatal, with the original as the inner exception.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, e.ToString());
                throw new Exception.ServiceAppException(Exception.Errorlevel.Fatal, Exception.ErrorCode.IO, e.Message, e);
            }
            catch (System.UnauthorizedAccessException e)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, e.ToString());
                throw new Exception.ServiceAppException(Exception.Errorlevel.Fatal, Exception.ErrorCode.IO, e.Message, e);
            }
            catch (System.OutOfMemoryException e)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, e.ToString());
                throw new Exception.ServiceAppException(Exception.Errorlevel.Fatal, Exception.ErrorCode.OutOfMemory, e.Message, e);
            }
            catch (Exception.ServiceAppException)
            {
                // Errors that are already ServiceAppException pass through without a second log
                // line or wrap.
                throw;
            }
            catch (System.Exception e)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, e.ToString());
                throw new Exception.ServiceAppException(Exception.Errorlevel.Fatal, Exception.ErrorCode.System, e.Message, e);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00012_Process_End);
            }
            // Reached only when the copy succeeds.
            return rv;
        }

        #endregion
    }
}
