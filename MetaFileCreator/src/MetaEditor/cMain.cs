/*
 * Creates the file and XML helpers, shows frmMain modally, and carries out the commands the form
 * raises through NotifyEvent. "FolderName" lists .dat files under a folder and returns
 * name/directory pairs to the form. "CreateHdrXml" writes a header file per target.
 * "SaveMetaInfoFile" writes name,value lines, and "ReadMetaInfoFile" hands a file's lines back to
 * the form. Commands arrive only while the dialog is open.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace MetaEditor
{
    class cMain
    {
        private frmMain m_frmMain;
        private cFileIO m_FileIO;        
        private cCreateHdrXml m_CreateHdrXml;

        public void PostInitialize()
        {
            try
            {
                m_FileIO = new cFileIO();
                m_CreateHdrXml = new cCreateHdrXml();
                m_CreateHdrXml.PostInitialize();

                m_frmMain = new frmMain();
                // The handler must be attached before ShowDialog, which blocks until the form
                // closes; every command runs inside that call.
                m_frmMain.NotifyEvent += new frmMain.MsgEventHdl(m_frmMain_NotifyEvent);
                m_frmMain.ShowDialog();
            }
            catch (Exception ex) { ; }
        }

        /// <summary>
        /// An unknown Item does nothing. Exceptions from any command end here silently, after any
        /// message box shown further down.
        /// </summary>
        private void m_frmMain_NotifyEvent(cArgues e)
        {
            try
            {
                string Command = e.Item;

                switch(Command)
                {
                    case "FolderName":
                        // If GetFileList returns null, the foreach in CreateFileList throws and
                        // its catch swallows it, so the form receives no list.
                        string[] FilesList = cUtility.GetFileList(e.Message.ToString(), "*.dat");
                        CreateFileList(FilesList);
                        break;

                    case "CreateHdrXml":
                        Dictionary<string, Object> CreateObj = e.Messages;
                        // Messages must hold an ArrayList under "TargetFiles" and a string[,]
                        // under "MetaInfo". Anything else throws InvalidCastException, which is
                        // swallowed by the handler's catch.
                        ArrayList TargetFiles = (ArrayList)CreateObj["TargetFiles"];
                        string[,] MetaInfo = (string[,]) CreateObj["MetaInfo"];

                        CreateHdrXml(TargetFiles, MetaInfo);
                        // Reached only when CreateHdrXml returns normally; on failure the error
                        // message is shown instead and this one is skipped.
                        System.Windows.Forms.MessageBox.Show("Creating hdrxml file is Completed.");
                        break;

                    case "SaveMetaInfoFile":
                        Dictionary<string, Object> MetaInfoData = e.Messages;
                        ArrayList WriteData = new ArrayList();
                        string sFileName = MetaInfoData["FileName"].ToString();
                        string[,] MetaInfoObj = (string[,])MetaInfoData["MetaInfo"];
                        int MetaCount = MetaInfoObj.GetLength(0);
                        
                        for (int index = 0; index < MetaCount; index++)
                        {
                            string param = MetaInfoObj[index, 0].ToString();
                            string value = MetaInfoObj[index, 1].ToString();

                            // A row {"Speed","10"} becomes the line "Speed,10". A null cell throws
                            // NullReferenceException at the ToString calls above, so nothing is
                            // written.
                            WriteData.Add(param+","+value);
                        }

                        m_FileIO.WriteFile(sFileName, WriteData, false);
                        System.Windows.Forms.MessageBox.Show("Saving meta info file is Completed.");
                        break;

                    case "ReadMetaInfoFile":
                        string FileName = e.Message.ToString();
                        // ReadFile returns null on failure, and that null is passed to
                        // RegMetaParamFromFile unchanged.
                        ArrayList MetaInfoList = m_FileIO.ReadFile(FileName);
                        m_frmMain.RegMetaParamFromFile(MetaInfoList);
                        break;
                }
            }
            catch (Exception ex) { ; }
        }

        private void CreateHdrXml(ArrayList in_TargetFiles, string[,] in_MetaInfo)
        {
            try
            {
                // Turns the -1 failure code into an IOException, so the catch shows its message
                // and rethrows to the event handler.
                if (m_CreateHdrXml.CreateHdrXml(in_TargetFiles, in_MetaInfo) != 0)
                    throw new IOException("Creating hdrxml file is Failed.");
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); throw; }
        }

        private void CreateFileList(string[] in_FileList)
        {
            try
            {
                ArrayList MasterFileList = new ArrayList();

                foreach(string file in in_FileList)
                {
                    // Element 0 is the file name and element 1 its folder: "C:\d\sub\a.dat" gives
                    // {"a.dat", "C:\d\sub"}.
                    string[] sFileList = new string[2];

                    string sFileName = Path.GetFileName(file);
                    string sDirName = Path.GetDirectoryName(file);

                    sFileList[0] = sFileName;
                    sFileList[1] = sDirName;

                    MasterFileList.Add(sFileList);
                }

                m_frmMain.AddFileList(MasterFileList);
            }
            catch (Exception ex) { ; }
        }
    }
}
