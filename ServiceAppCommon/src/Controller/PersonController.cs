/*
 * Builds a ranked list of people found across a set of images, keeps it in the PersonSummary
 * shared through the CommonData singleton, and decides whether a personalized layout may be used.
 * InitializePersonSummary gathers persons per class through ImageHelper. It gives display orders
 * by class priority and face count up to a cap, demotes the rest, writes the result back to the
 * images and marks images that show Main persons. CreateClippedFaceImageFiles then cuts up to
 * three face images per displayed person into the subclass's spool directory. LoadKeyPerson
 * restores a saved ranking through KeyPersonController, checks it against the current images and
 * either applies it or disables the layout. CleanUp empties the shared state and removes the
 * spool.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Helper;
using ServiceApplication.SchemaClasses.General;
using ServiceApplication.Wrapper.ImageLib;
using AlroBex.Utility;
using NorsaVex.Log;
using PersonClass = ServiceApp.Common.Data.PersonClass;

namespace ServiceApp.Common.Controller
{
    public abstract class PersonController
    {
        /// <summary>
        /// Cap on how many persons get a display order in SetupDisplayOrder, and the upper bound on
        /// displayed clusters accepted by ValidateKeyPerson. It is not const because
        /// SetPersonDispNum overwrites it, so it must be set before InitializePersonSummary or
        /// LoadKeyPerson to take effect.
        /// </summary>
        private int MAX_DISPLAY_PERSON_NUM = 15;
        /// <summary>
        /// Number of clipped face files written per displayed person. It is also the minimum face
        /// count every displayed cluster must have for a saved key person to pass
        /// ValidateKeyPerson.
        /// </summary>
        private const int  MAX_DISPLAY_FACE_NUM = 3;
        /// <summary>
        /// Format arguments are cluster id, media id and face serial number, so each face gets its
        /// own file in the spool; for example cluster 4, media 12, serial 2 gives "4_12_2.yaim".
        /// </summary>
        private const string FILE_NAME_CLIPPED_FACE_IMAGE = "{0}_{1}_{2}.yaim";

        /// <summary>
        /// Directory supplied by the subclass; PrepareClippedFaceSpool clears or creates it,
        /// clipped face files are written into it, and CleanUp deletes it.
        /// </summary>
        public abstract string SpoolDirPath
        {
            get;
        }

        /// <summary>
        /// Replaces the PersonSummary held by the CommonData singleton with a new empty one;
        /// CleanUp and ProhibitPersonalizedLayout later act on that shared instance rather than on
        /// any summary passed to other methods.
        /// </summary>
        public void Initialize(CommonData commonData)
        {
            CommonData.GetInstance().PersonSummary = new PersonSummary();
        }

        /// <summary>
        /// Rebuilds the passed summary from the images: layout flags are switched on first and
        /// switched off again only when no person ends up with a display order.
        /// ProhibitPersonalizedLayout clears the flag on the singleton's PersonSummary, so the
        /// passed summary is affected only when it is that same object.
        /// </summary>
        public void InitializePersonSummary(ref PersonSummary personSummary, List<ImageData> imageDataList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                personSummary.AllowPersonalizedLayout = true;
                CommonData.GetInstance().ScreenData.EnablePersonalizedLayout = true;
                // Cleared before rebuilding so no person from an earlier run survives; with an
                // empty image list the list stays empty, nobody has a display order and the layout
                // is prohibited.
                personSummary.PersonList.Clear();

                if (imageDataList.Count() > 0)
                {
                    personSummary.PersonList = ConstructPersonList(imageDataList);
                }

                // A displayOrder of zero or more marks a person chosen for display by
                // SetupDisplayOrder; the code treats negative values as not displayed.
                if (personSummary.PersonList.Count(p => p.PersonCluster.displayOrder >= 0) > 0)
                {
                    // Runs after the list is built so the MainPersonImage flags follow the final
                    // classes.
                    UpdateImageData(personSummary.PersonList, imageDataList);
                }
                else
                {
                    ProhibitPersonalizedLayout();
                }
            }
            catch (IOException e)
            {
                // Every public method maps failures the same way: IO and access errors become
                // ErrorCode.IO, out-of-memory becomes ErrorCode.OutOfMemory, anything else becomes
                // ErrorCode.System. All are Fatal and logged first, while an existing
                // ServiceAppException is rethrown as is so it is not wrapped twice.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (UnauthorizedAccessException ua)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ua.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ua.Message, ua);
            }
            catch (OutOfMemoryException oe)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, oe.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, oe.Message, oe);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                // Runs on success, early return and exception alike, so every start trace has a
                // matching end trace.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Needs display orders already set by InitializePersonSummary or LoadKeyPerson; when no
        /// person is displayed the spool directory is left untouched and no file is written.
        /// </summary>
        public void CreateClippedFaceImageFiles(PersonSummary personSummary, List<ImageData> imageDataList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                if (personSummary.PersonList.Count(p => p.PersonCluster.displayOrder >= 0) > 0)
                {
                    OutputClippedFaceImageFiles(personSummary.PersonList, imageDataList);
                }
            }
            catch (IOException e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (UnauthorizedAccessException ua)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ua.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ua.Message, ua);
            }
            catch (OutOfMemoryException oe)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, oe.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, oe.Message, oe);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Returns the displayed persons in ascending display order as values produced by
        /// Person.Clone rather than the stored objects; the result is an empty list when nobody has
        /// a display order.
        /// </summary>
        public List<Person> GetDisplayPersonList(PersonSummary personSummary)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            List<Person> displayPersonList = null;

            try
            {
                displayPersonList = new List<Person>();

                // Resolves to the private overload taking List<Person>, which filters and sorts;
                // only the results are cloned.
                GetDisplayPersonList(personSummary.PersonList).ForEach(p => { displayPersonList.Add(p.Clone()); });
            }
            catch (IOException e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (UnauthorizedAccessException ua)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ua.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ua.Message, ua);
            }
            catch (OutOfMemoryException oe)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, oe.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, oe.Message, oe);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }

            return displayPersonList;
        }

        /// <summary>
        /// Works on the CommonData singleton, not on a passed summary. It disables the layout flag
        /// and empties the person list when they exist, then removes the spool directory.
        /// </summary>
        public void CleanUp()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                if (CommonData.GetInstance().PersonSummary != null)
                {
                    CommonData.GetInstance().PersonSummary.AllowPersonalizedLayout = false;

                    if (CommonData.GetInstance().PersonSummary.PersonList != null)
                    {
                        CommonData.GetInstance().PersonSummary.PersonList.Clear();
                    }
                }

                // Returning inside the try still runs the finally block, so the end trace is
                // written.
                if (Directory.Exists(SpoolDirPath) == false) { return; }

                // A failed delete is only logged as a warning; CleanUp does not throw for it.
                if (IOController.DeleteFolder(SpoolDirPath) == false)
                {
                    string message = string.Format("delete failed. [{0}]", SpoolDirPath);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, message);
                }
            }
            catch (IOException e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (UnauthorizedAccessException ua)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ua.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ua.Message, ua);
            }
            catch (OutOfMemoryException oe)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, oe.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, oe.Message, oe);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Turns off both the summary flag and the screen flag on the singleton; if the singleton
        /// has no PersonSummary the resulting NullReferenceException is rethrown as a
        /// ServiceAppException with ErrorCode.System.
        /// </summary>
        public void ProhibitPersonalizedLayout()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                CommonData.GetInstance().PersonSummary.AllowPersonalizedLayout = false;
                CommonData.GetInstance().ScreenData.EnablePersonalizedLayout = false;
            }
            catch (IOException e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (UnauthorizedAccessException ua)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ua.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ua.Message, ua);
            }
            catch (OutOfMemoryException oe)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, oe.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, oe.Message, oe);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Overridable; does nothing when the summary does not allow a personalized layout,
        /// otherwise hands the whole summary to KeyPersonController.Save in the given directory.
        /// </summary>
        public virtual void SaveKeyPerson(string distDirPath, PersonSummary personSummary, bool enablePersonalizedSummary)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                if (personSummary.AllowPersonalizedLayout == false) { return; }

                KeyPersonController controller = new KeyPersonController();
                controller.Save(distDirPath, personSummary, enablePersonalizedSummary);
            }
            catch (IOException e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (UnauthorizedAccessException ua)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ua.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ua.Message, ua);
            }
            catch (OutOfMemoryException oe)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, oe.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, oe.Message, oe);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Loads a saved key person and applies it only if it passes ValidateKeyPerson; a missing
        /// file result (null) or a failed check disables the layout on the singleton instead.
        /// </summary>
        public void LoadKeyPerson(string srcDirPath, PersonSummary personSummary, ScreenData screenData, List<ImageData> imageList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                KeyPersonController controller = new KeyPersonController();
                KeyPerson keyPerson = controller.Load(srcDirPath);
                bool isLoadSuccessed = false;
                if (keyPerson != null)
                {
                    isLoadSuccessed = ValidateKeyPerson(keyPerson, imageList);
                }
                if (isLoadSuccessed == true)
                {
                    RestoreKeyPerson(srcDirPath, keyPerson, personSummary, screenData, imageList);
                    // Must follow RestoreKeyPerson because UpdateFaceMediaID has by then rewritten
                    // face media ids to ImageID values, which is what UpdateImageData compares
                    // against.
                    UpdateImageData(personSummary.PersonList, imageList);
                }
                else
                {
                    ProhibitPersonalizedLayout();
                }
            }
            catch (IOException e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (UnauthorizedAccessException ua)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ua.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ua.Message, ua);
            }
            catch (OutOfMemoryException oe)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, oe.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, oe.Message, oe);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Recomputes the MainPersonImage flag for every image: all flags are reset first so marks
        /// from an earlier person list do not linger, then each image holding a face of a Main
        /// person is marked.
        /// </summary>
        public void UpdateImageData(List<Person> personList, List<ImageData> imageDataList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                //メイン人物フラグをリセット
                imageDataList.ForEach(i=> { i.MainPersonImage = false; });

                //メイン人物のFaceをメイン人物対象フラグをセット
                List<Person> mainPersonList = personList.FindAll(p => p.Class == PersonClass.Main);
                // Only Main persons count; since UpdateUndisplayPerson demotes undisplayed persons
                // to Other, after ConstructPersonList this means displayed Main persons only.
                foreach (Person person in mainPersonList)
                {
                    foreach (PersonClusterFace face in person.PersonCluster.PersonClusterFace)
                    {
                        // Faces are matched on ImageID(), not MediaID; a face with no matching
                        // image is skipped, and only the first match is marked.
                        ImageData image = imageDataList.Find(i => i.ImageID() == face.mediaId);
                        if (image != null)
                        {
                            image.MainPersonImage = true;
                        }
                    }
                }
            }
            catch (IOException e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (UnauthorizedAccessException ua)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ua.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ua.Message, ua);
            }
            catch (OutOfMemoryException oe)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, oe.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, oe.Message, oe);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// 表示人数設定
        /// </summary>
        public void SetPersonDispNum(int personDispNum)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                // No range check. With 0, SetupDisplayOrder selects nobody, so the layout is
                // prohibited; a negative value makes the List capacity constructor in
                // SetupDisplayOrder throw ArgumentOutOfRangeException.
                MAX_DISPLAY_PERSON_NUM = personDispNum;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        private List<Person> ConstructPersonList(List<ImageData> imageDataList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            List<Person> personList = null;

            try
            {
                // Order of the steps matters: display orders must exist before
                // UpdateUndisplayPerson reads them, and SetPersons runs last so the images receive
                // the final classes and orders.
                personList = new List<Person>();

                // Every PersonClass value, including Unclustered, is collected, so Unclustered
                // people stay in the list and are written back by SetPersons. Each value is asked
                // for once: GetValues repeats a value for every alias of it.
                PersonClass[] personClasses = (PersonClass[])Enum.GetValues(typeof(PersonClass));
                foreach (PersonClass personClass in personClasses.Distinct())
                {
                    // Persons are appended class by class in enum order; SetupDisplayOrder applies
                    // its own priority order afterwards.
                    Person[] persons = ImageHelper.GetPersons((int)personClass, imageDataList);
                    personList.AddRange(persons);
                }

                // 優先人物の設定
                SetupDisplayOrder(ref personList);

                // 未表示人物の設定
                UpdateUndisplayPerson(personList);

                // 人物データの再構築
                ImageHelper.SetPersons(personList, imageDataList);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }

            // The returned list is the object the three steps above modified, so display orders
            // and demotions are already in place.
            return personList;
        }

        /// <summary>
        /// Returns a new list holding only persons with displayOrder of zero or more, sorted
        /// ascending; orders 2, 0, 1 come out as 0, 1, 2. Orders from SetupDisplayOrder are
        /// distinct, so the result is deterministic on that path.
        /// </summary>
        private List<Person> GetDisplayPersonList(List<Person> personList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            List<Person> displayList = null;

            try
            {
                displayList = personList.FindAll(p => p.PersonCluster.displayOrder >= 0);
                displayList.Sort(delegate(Person x, Person y) { return x.PersonCluster.displayOrder - y.PersonCluster.displayOrder; });
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }

            return displayList;
        }

        /// <summary>
        /// Returns the valid persons of one class, most faces first; face counts 3, 7, 5 come out
        /// as 7, 5, 3. List.Sort is unstable, so persons with equal face counts may appear in any
        /// order.
        /// </summary>
        private List<Person> GetSortedPersonListByFaceCount(List<Person> personList, PersonClass personClass)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            List<Person> retList = null;

            try
            {
                //有効なPerson取得
                retList = personList.FindAll(p => p.Class == personClass && p.IsValidPerson);

                //顔の数でソート
                if (retList.Count > 1)
                {
                    retList.Sort(delegate(Person x, Person y) { return y.PersonCluster.PersonClusterFace.Length - x.PersonCluster.PersonClusterFace.Length; });
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }

            return retList;
        }

        /// <summary>
        /// The spool is emptied before any write so files from an earlier run do not mix with the
        /// new set, then each displayed person is processed in display order.
        /// </summary>
        private void OutputClippedFaceImageFiles(List<Person> personList, List<ImageData> imageDataList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                PrepareClippedFaceSpool();
                List<Person> displayPersonList = GetDisplayPersonList(personList);
                foreach (Person displayPerson in displayPersonList)
                {
                    OutputClippedFaceImageFiles(displayPerson, imageDataList);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        private void PrepareClippedFaceSpool()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                // A failed deletion only logs a warning, so old files may remain alongside new
                // ones.
                if (Directory.Exists(SpoolDirPath))
                {
                    if (IOController.DeleteAllFilesInFolder(SpoolDirPath) == false)
                    {
                        string message = string.Format("delete failed. [{0}]", SpoolDirPath);
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, message);
                    }
                }
                else
                {
                    Directory.CreateDirectory(SpoolDirPath);
                }

                //隠し属性を付けておく。
                DirectoryInfo dirInfo = new DirectoryInfo(SpoolDirPath);
                // The attribute is written only when the Hidden bit is missing.
                if ((dirInfo.Attributes & FileAttributes.Hidden) == 0)
                {
                    dirInfo.Attributes |= FileAttributes.Hidden;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Writes up to MAX_DISPLAY_FACE_NUM clipped faces for one person, most important first,
        /// and stores each written path in the face's image field.
        /// </summary>
        private void OutputClippedFaceImageFiles(Person person, List<ImageData> imageDataList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                int outputFileCount = MAX_DISPLAY_FACE_NUM; //出力ファイル数
                // Sorts the person's face array in place by ascending importanceRank, so the
                // reordering persists on the Person object after this call.
                Array.Sort(person.PersonCluster.PersonClusterFace, delegate(PersonClusterFace x, PersonClusterFace y) { return (x.importanceRank - y.importanceRank); });
                foreach (PersonClusterFace face in person.PersonCluster.PersonClusterFace)
                {
                    // Faces whose image is not in the list, or whose serial number is not among
                    // the image's detected faces, are skipped without using up the file count.
                    ImageData image = imageDataList.Find(i => (i.ImageID() == face.mediaId));
                    if (image != null)
                    {
                        AIPIO_FaceDetectionResult[] faces = image.DetectedFaces;
                        int faceIndex = Array.FindIndex(faces, f => (f.serialNumber == face.serialNumber));
                        if (faceIndex >= 0)
                        {
                            AIPIO_FaceDetectionResult detectedFace = image.DetectedFaces[faceIndex];
                            // Builds a square of side 2 × faceSize centred on faceCenter; centre
                            // (100, 80) with faceSize 30 gives Rectangle(70, 50, 60, 60). Casts
                            // truncate fractions toward zero.
                            Rectangle clippingRect = new Rectangle((int)(detectedFace.faceCenter.x - detectedFace.faceSize), (int)(detectedFace.faceCenter.y - detectedFace.faceSize),
                                                                   (int)(detectedFace.faceSize * 2), (int)(detectedFace.faceSize * 2));
                            string dstFilePath = System.IO.Path.Combine(SpoolDirPath, string.Format(FILE_NAME_CLIPPED_FACE_IMAGE,
                                person.PersonCluster.clusterId, face.mediaId, face.serialNumber));
                            try
                            {
                                ControllerContainer.Instance().ImageController.SaveClippedImageFile(image.CurFilePath, clippingRect, image.IORotation, dstFilePath);
                                // The path is recorded and the counter reduced only after the save
                                // succeeds, so a failed face leaves the next face to fill its
                                // slot.
                                face.image = dstFilePath;
                                outputFileCount--;
                                // With a limit of 3, the loop stops right after the third
                                // successful save.
                                if (outputFileCount <= 0) { break; }
                            }
                            catch (OutOfMemoryException oe)
                            {
                                // Running out of memory stops the whole run, unlike other save
                                // failures.
                                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, oe.ToString());
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, oe.Message, oe);
                            }
                            catch (System.Exception e)
                            {
                                // A ServiceAppException already carrying OutOfMemory is also
                                // fatal; every other failure is logged and the loop moves on to
                                // the next face.
                                if (e is ServiceAppException && (e as ServiceAppException).ErrorCode == ErrorCode.OutOfMemory)
                                {
                                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                                    throw;
                                }
                                else
                                {
                                    string message = string.Format("Failed SaveClippedImageFile({0}, {1}, {2}).Occured Exeption({3})",
                                                                    image.OriginalFilePath, clippingRect.ToString(), dstFilePath, e.ToString());
                                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Fills up to MAX_DISPLAY_PERSON_NUM slots from classes Main, Priority1, Priority2 and
        /// Other in that order, taking persons with the most faces first within each class, then
        /// numbers the chosen persons 0, 1, 2 and so on. Unclustered persons are never chosen, and
        /// persons not chosen keep their existing displayOrder.
        /// </summary>
        private void SetupDisplayOrder(ref List<Person> personList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                int restPersonNum = MAX_DISPLAY_PERSON_NUM;

                List<Person> displayPersonList = new List<Person>(MAX_DISPLAY_PERSON_NUM);

                PersonClass[] priorities = { PersonClass.Main, PersonClass.Priority1, PersonClass.Priority2, PersonClass.Other };
                foreach (PersonClass priority in priorities)
                {
                    List<Person> sortedPersonList = GetSortedPersonListByFaceCount(personList, priority);
                    if (sortedPersonList.Count > 0)
                    {
                        // With a cap of 15 and 2 Main, 10 Priority1 and 6 Priority2 persons, the
                        // copy counts are 2, 10 and 3; restPersonNum reaches 0 and Other is never
                        // looked at.
                        int copyCount = Math.Min(sortedPersonList.Count, restPersonNum);
                        displayPersonList.AddRange(sortedPersonList.GetRange(0, copyCount));
                        restPersonNum -= copyCount;

                        if (restPersonNum <= 0) { break; }
                    }
                }

                int displayOrder = 0;
                // The lambda increments the captured counter, so orders follow the list's
                // position.
                displayPersonList.ForEach(p => p.PersonCluster.displayOrder = displayOrder++);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        private void UpdateUndisplayPerson(List<Person> personList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                // Every clustered person without a display order is reclassed as Other, so a Main
                // person beyond the cap is no longer Main. This affects the classes SetPersons
                // writes and UpdateImageData's Main check.
                List<Person> undisplayPerson = personList.FindAll(p => p.PersonCluster.displayOrder < 0 && p.Class != PersonClass.Unclustered);
                undisplayPerson.ForEach(p => p.Class = PersonClass.Other);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Accepts a saved key person only if it holds at least one cluster and 1 to
        /// MAX_DISPLAY_PERSON_NUM of its clusters are displayed. Every displayed cluster must also
        /// have at least MAX_DISPLAY_FACE_NUM faces, each found among the current images by MediaID
        /// with NoImage false. Clusters not displayed are not checked against the images.
        /// </summary>
        private bool ValidateKeyPerson(KeyPerson keyPerson, List<ImageData> imageList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                List<PersonCluster> validPersonClusterList = new List<PersonCluster>();
                for (int i = 0; i < keyPerson.PersonClass.Length; i++)
                {
                    if (keyPerson.PersonClass[i].PersonCluster != null)
                    {
                        validPersonClusterList.AddRange(keyPerson.PersonClass[i].PersonCluster);
                    }
                }

                if (validPersonClusterList.Count <= 0)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "PersonCluster total count <= 0");
                    return false;
                }

                //表示させる人物の数チェック
                List<PersonCluster> displayPersonClusterList = validPersonClusterList.FindAll(p => p.displayOrder >= 0);
                // With the default cap of 15, sixteen displayed clusters fail here, as do zero.
                if (displayPersonClusterList.Count <= 0 || MAX_DISPLAY_PERSON_NUM < displayPersonClusterList.Count)
                {
                    string message = string.Format("Display personCluster count({0}) <= 0 or > {1}", displayPersonClusterList.Count, MAX_DISPLAY_PERSON_NUM);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, message);
                    return false;
                }

                //人物１人に対しての写真数チェック
                if (displayPersonClusterList.TrueForAll(p => p.PersonClusterFace.Length >= MAX_DISPLAY_FACE_NUM) == false)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "PersonClusterFace count is invalid");
                    return false;
                }

                foreach (PersonCluster personCluster in displayPersonClusterList)
                {
                    PersonClusterFace[] faceArray = personCluster.PersonClusterFace;
                    // Matching here uses MediaID; UpdateFaceMediaID later maps those same ids onto
                    // ImageID values.
                    Boolean result = (Array.TrueForAll(faceArray, delegate(PersonClusterFace f)
                    {
                        //対象ImageDataがあれば良い状態となる
                        return (imageList.Exists(delegate(ImageData i) { return (i.MediaID == f.mediaId && i.NoImage == false); }));
                    }));
                    if (result == false)
                    {
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "ImageData not found");
                        return false;
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }

            return true;
        }

        /// <summary>
        /// Order matters: persons are rebuilt, their face media ids remapped and image paths made
        /// absolute before the list is placed in the summary. The screen flag then comes from the
        /// saved use value, while the summary flag is always set.
        /// </summary>
        private void RestoreKeyPerson(string srcDirPath, KeyPerson keyPerson, PersonSummary personSummary, ScreenData screenData, List<ImageData> imageList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                //復元してPersonSummaryに設定
                List<Person> personClusterList = RestorePersonList(keyPerson);

                //全ファイルに対して、mediaIDが異なる場合に今回生成したmediaIDへ置き換える
                UpdateFaceMediaID(personClusterList, imageList);

                //相対パス幹からフルパスへ変換
                personClusterList.ForEach(p =>
                {
                    p.PersonCluster.ChangeImageDirAbsolutePath(srcDirPath);
                });

                personSummary.AllowPersonalizedLayout = true;
                // Replaces the summary's list reference rather than filling the existing list.
                personSummary.PersonList = personClusterList;
                
                screenData.EnablePersonalizedLayout = keyPerson.use;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }

        /// <summary>
        /// Converts every saved cluster into a Person of the class given by its group's classId;
        /// groups with no clusters add nothing, so an empty result is possible.
        /// </summary>
        private List<Person> RestorePersonList(KeyPerson keyPerson)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            List<Person> retPersonClusterList = null;

            try
            {
                retPersonClusterList = new List<Person>();

                foreach (ServiceApplication.SchemaClasses.General.PersonClass personClass in keyPerson.PersonClass)
                {
                    if (personClass.PersonCluster == null) { continue; }

                    Person[] persons = Array.ConvertAll(personClass.PersonCluster,
                        (PersonCluster p) => 
                        {
                            // classId is cast straight to the common PersonClass enum, so saved
                            // ids must line up with its numeric values.
                            return p.Convert2Person((PersonClass)personClass.classId); 
                        });

                    retPersonClusterList.AddRange(persons);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }

            return retPersonClusterList;
        }

        /// <summary>
        /// Rewrites each face's mediaId from the saved MediaID to the current image's ImageID(),
        /// taking the first image with that MediaID. Faces with no matching image keep their old
        /// id, so they will not match in UpdateImageData or the clipping code.
        /// </summary>
        private void UpdateFaceMediaID(List<Person> personList, List<ImageData> imageList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1Start);

            try
            {
                foreach (Person person in personList)
                {
                    foreach (PersonClusterFace face in person.PersonCluster.PersonClusterFace)
                    {
                        ImageData imageData = imageList.Find(i => i.MediaID == face.mediaId);
                        if (imageData != null)
                        {
                            face.mediaId = (uint)imageData.ImageID();
                        }
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.S1End);
            }
        }
    }
}
