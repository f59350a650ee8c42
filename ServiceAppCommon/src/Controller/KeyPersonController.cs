/*
 * Writes and reads key-person data for a distribution folder. Save first copies every non-empty
 * face image into a hidden ClipFace subfolder. It then builds a KeyPerson object with one
 * PersonClass entry per distinct enum value, rewrites the cluster image paths relative to the
 * folder, and serializes the result to KeyPerson.xml. Load deserializes that file and returns null
 * when it is missing or unreadable. Save wraps I/O, access, memory and other failures into fatal
 * ServiceAppExceptions, while Load escalates only out-of-memory. The two public path helpers let
 * Save and Load, and other callers, resolve the same folder and file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ServiceApplication.SchemaClasses.General;
using ServiceApplication.SchemaClasses.Core;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using System.Linq;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// Holds no state; every path is built from the constants below, so all instances resolve the
    /// same locations.
    /// </summary>
    public class KeyPersonController
    {
        /// <summary>
        /// Subfolder under the distribution folder that SaveClippedFace creates, fills with face
        /// images and marks hidden.
        /// </summary>
        private const string DIR_NAME_CLIP_FACE = "ClipFace";
        private const string FILE_NAME_KEYPERSON_XML = "KeyPerson.xml";
        /// <summary>
        /// Written into schemaVersion. Load never compares it and depends on deserialization
        /// failing for an incompatible file.
        /// </summary>
        private const string SCHEMA_VERSION = "1.0";

        /// <summary>
        /// キーパーソン情報を保存する
        /// </summary>
        /// <param name="distDirPath">配布フォルダのフルパス</param>
        /// <param name="personSummary">PersonSummaryデータ</param>
        /// <param name="enablePersonalizedLayout">パーソナライズドレイアウトが有効か？</param>
        internal void Save(string distDirPath, PersonSummary personSummary, bool enablePersonalizedLayout)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);

            try
            {
                // Faces are copied before the XML is written, so a copy failure stops the call
                // before any XML is written.
                SaveClippedFace(distDirPath, personSummary.PersonList);

                SaveKeyPersonXML(distDirPath, personSummary.PersonList, enablePersonalizedLayout);

            }
            catch (IOException ex)
            {
                // IOException and UnauthorizedAccessException both map to ErrorCode.IO and keep
                // the original as inner exception.
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);
            }
            catch (ServiceAppException)
            {
                // ServiceAppExceptions raised deeper in the call chain pass through without being
                // rewrapped as System errors.
                throw;
            }
            catch (System.Exception ex)
            {
                // Anything else becomes a System error, for example a NullReferenceException from
                // a null personSummary or person list.
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }
        }

        /// <summary>
        /// キーパーソン情報を読み込む
        /// </summary>
        /// <param name="srcDirPath">配布フォルダのフルパス</param>
        /// <returns>読み込んだ結果(読み込み失敗ならnull)</returns>
        internal KeyPerson Load(string srcDirPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
            KeyPerson keyPerson = null;

            try
            {
                string keyPersonXmlPath = GetKeyPersonXMLFilePath(srcDirPath);
                // A missing file returns null without any warning being logged.
                if (System.IO.File.Exists(keyPersonXmlPath))
                {
                    // The as cast also yields null if the deserialized object is not a KeyPerson.
                    keyPerson = SchemaClassesSerializers.Deserialize(keyPersonXmlPath, typeof(KeyPerson)) as KeyPerson;
                }
                else
                {
                    keyPerson = null;
                }
            }
            catch (OutOfMemoryException ex)
            {
                // Out-of-memory is the only failure Load escalates to the caller.
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);
            }
            catch (System.Exception ex)
            {
                //ファイルフォーマットバージョン違いなどでdeserialize失敗時はnull
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, ex.ToString());
                // Every other failure, such as malformed XML, is logged as a warning and turned
                // into null. Callers therefore get null both for a missing file and for an
                // unreadable one.
                keyPerson = null;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }

            return keyPerson;
        }

        /// <summary>
        /// 切り出した顔画像を保存する
        /// </summary>
        /// <param name="distDirPath">配布フォルダのフルパス</param>
        /// <param name="personList">PersonList</param>
        private void SaveClippedFace(string distDirPath, List<Person> personList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);

            try
            {
                // 配布フォルダに切り出した顔画像保存用のディレクトリを掘る
                string distImageDirPath = GetFaceClippedDirPath(distDirPath);

                // Created only when absent, so repeated saves reuse the same folder.
                if (!System.IO.Directory.Exists(distImageDirPath))
                {
                    System.IO.Directory.CreateDirectory(distImageDirPath);
                }

                // 顔画像をコピー [入力ファイル画像名ではなく、顔画像名で保存する]
                foreach (Person person in personList)
                {
                    // Every face of every person's cluster is visited; a person with a null
                    // PersonCluster makes this loop throw.
                    foreach (PersonClusterFace face in person.PersonCluster.PersonClusterFace)
                    {
                        if (!string.IsNullOrEmpty(face.image))
                        {
                            // Only the file name is kept. When two faces share a file name, the
                            // first one copied stays and later ones are skipped by the existence
                            // check below.
                            string faceFileName = Path.GetFileName(face.image);
                            string distImageFilePath = Path.Combine(distImageDirPath, faceFileName);

                            // Existing copies are never overwritten, which also avoids File.Copy
                            // throwing for an existing target.
                            if (!System.IO.File.Exists(distImageFilePath))
                            {
                                System.IO.File.Copy(face.image, distImageFilePath);
                            }
                        }
                    }
                }

                // FaceClippedフォルダを非表示設定
                FileAttributes fileAttributes = System.IO.File.GetAttributes(distImageDirPath);
                // The hidden bit is ORed in only when missing, keeping the other attributes: a
                // plain Directory becomes Directory|Hidden.
                if((fileAttributes & FileAttributes.Hidden) == 0){
                    //非表示属性がoffの場合のみもともとの属性にonとした属性を加える
                    System.IO.File.SetAttributes(distImageDirPath, fileAttributes | FileAttributes.Hidden);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }
        }

        /// <summary>
        /// キーパーソンのXMLファイルを保存する
        /// </summary>
        /// <param name="distPath">配布フォルダのフルパス</param>
        /// <param name="personList">PersonList</param>
        /// <param name="enablePersonalizedLayout">パーソナライズドレイアウトが有効か？</param>
        private void SaveKeyPersonXML(
            string distPath,
            List<Person> personList,
            bool enablePersonalizedLayout)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);

            try
            {
                //  顔画像配布パスを取得
                string distImageDirPath = GetFaceClippedDirPath(distPath);

                // KeyPersonを生成
                KeyPerson keyPerson = this.CreateKeyPersonInstance(distPath, distImageDirPath, personList, enablePersonalizedLayout);
                // Same path that Load later reads, because both go through
                // GetKeyPersonXMLFilePath.
                string keyPersonXmlPath = GetKeyPersonXMLFilePath(distPath);

                // keyPersonをシリアライズ
                SchemaClassesSerializers.Serialize(keyPerson, keyPersonXmlPath, typeof(KeyPerson));
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }
        }

        // KeyPersonクラスのインスタンスを生成する
        private KeyPerson CreateKeyPersonInstance(string distDirPath, string distImageDirPath, List<Person> personList, bool enablePersonalizedLayout)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
            KeyPerson keyPerson = null;

            try
            {
                keyPerson = new KeyPerson();

                // One PersonClass entry is written for every enum value (once, though GetValues
                // repeats a value for every alias of it), even a class with no people, in which
                // case the entry has an empty cluster array.
                Data.PersonClass[] values = (Data.PersonClass[])Enum.GetValues(typeof(Data.PersonClass));
                // Capacity is an upper bound, because Distinct can yield fewer values than
                // GetValues returns.
                List<ServiceApplication.SchemaClasses.General.PersonClass> personClass = new List<ServiceApplication.SchemaClasses.General.PersonClass>(values.Length);

                // Entries follow the order GetValues returns, which is by the unsigned magnitude
                // of the enum values.
                foreach (Data.PersonClass pcl in values.Distinct())
                {
                    ServiceApplication.SchemaClasses.General.PersonClass pclass = new ServiceApplication.SchemaClasses.General.PersonClass();
                    // Collects every person whose Class equals this enum value.
                    List<Person> personClassPersons = personList.FindAll(p => p.Class == pcl);
                    // The relative-path rewrite below acts only on the objects returned by Clone,
                    // not directly on person.PersonCluster.
                    List<PersonCluster> cntPersonClusters = personClassPersons.ConvertAll(p => p.PersonCluster.Clone());

                    // クラスタに含まれる画像ファイル名を配布フォルダからみた相対パスに変更する
                    cntPersonClusters.ForEach(
                        c => c.ChangeImageDirRelativePath(distDirPath, distImageDirPath)
                    );
                    // Stores the enum's numeric value as the class id in the XML.
                    pclass.classId = (int)pcl;
                    pclass.PersonCluster = cntPersonClusters.ToArray<PersonCluster>();
                    personClass.Add(pclass);
                }

                keyPerson.schemaVersion = SCHEMA_VERSION;
                // Local time of the save.
                keyPerson.lastUpdate = DateTime.Now;
                // Mirrors the caller's personalized-layout flag.
                keyPerson.use = enablePersonalizedLayout;
                keyPerson.PersonClass = personClass.ToArray();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }

            return keyPerson;
        }

        /// <summary>
        /// 切り出した顔画像を保存するフォルダのフルパスを取得する
        /// </summary>
        /// <param name="rootDirPath">ルートフォルダのフルパス</param>
        /// <returns>切り出した顔画像を保存するフォルダのフルパス</returns>
        public string GetFaceClippedDirPath(string rootDirPath)
        {
            // Path.Combine adds a separator only when rootDirPath does not already end with one.
            return Path.Combine(rootDirPath, DIR_NAME_CLIP_FACE);
        }

        /// <summary>
        /// keyPerson.xmlファイルのフルパスを取得する
        /// </summary>
        /// <param name="rootDirPath">ルートフォルダのフルパス</param>
        /// <returns>keyPerson.xmlファイルのフルパス</returns>
        public string GetKeyPersonXMLFilePath(string rootDirPath)
        {
            // Both Save and Load use this method, so they always agree on the XML location.
            return Path.Combine(rootDirPath, FILE_NAME_KEYPERSON_XML);
        }
    }
}
