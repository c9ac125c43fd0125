/*
 * Lets a user pick a folder of files and build a list of meta parameter/value pairs, then hands
 * every real action to outside code through the NotifyEvent event. Each request is a cArgues
 * object whose Item string names it, with data in Message or the Messages dictionary. Choosing a
 * folder or a meta-info file only raises a request; the public AddFileList and
 * RegMetaParamFromFile are how outside code fills the upper file list and the grid. Files move
 * between the two lists by copying the selected rows and then removing them, and Save and Create
 * read the grid through GetMetaInfo. Nearly every method catches and discards all exceptions, so a
 * failure ends that step without a message.
 */
namespace MetaEditor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>frmMain の概要の説明をします。</summary>
    public class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Current folder path. The dialog, a drop and txtFolderName_TextChanged set it, and it is
        /// null until one of them runs; CreateFileList returns early while it is null.
        /// </summary>
        private string m_sFolderName = null;
        /// <summary>
        /// Current meta-info file path. The open dialog and txtMetaInfoFileName_TextChanged set it,
        /// and UpdateMetaInfo sends it as the request message.
        /// </summary>
        private string m_sMetaInfoFileName = null;
#region "コントロール変数"

        // frmMain の必要なデザイナ変数。
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtFolderName;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpbox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.Button btnDelete_File;
        private System.Windows.Forms.Button btnAdd_File;
        private System.Windows.Forms.Button btnAdd_MetaParam;
        private System.Windows.Forms.Button btnDelete_MetaParam;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtMetaParam;
        private System.Windows.Forms.FolderBrowserDialog fldrBrwsrDlg;
        private System.Windows.Forms.ListView lstSelectableFiles;
        private System.Windows.Forms.ListView lstSelectedFiles;
        private System.Windows.Forms.Label lblFileCount;
        private System.Windows.Forms.Label lblFileCountLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelectMetaInfoFile;
        private System.Windows.Forms.TextBox txtMetaInfoFileName;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMetaValue;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dgvEditMeta;
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        private System.Windows.Forms.Button btnClearMetaInfo;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
#endregion

        public frmMain()
        {
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();

            // Must follow InitializeComponent, because it configures controls that are created
            // there; run earlier, the fields would be null and the swallowed exception would leave
            // the lists without columns.
            InitValue();
        }
        /// <summary>
        /// Initialize value
        /// </summary>
        private void InitValue()
        {
            // All four steps share one try, so if one throws, the steps after it are skipped; for
            // example, a failure in InitListView leaves both dialogs unconfigured.
            try {
                InitListView();
                InitDgvEditMeta();	
                InitOpenFileDialog();
                InitSaveFileDialog();
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Initialize List view
        /// </summary>
        private void InitListView()
        {
            try {
                lstSelectableFiles.FullRowSelect = true;
                lstSelectableFiles.GridLines = true;
                // Ascending sorting orders rows by the first column (the file name), so rows do
                // not keep their insertion order, and btnCreate_Click reads the selected list in
                // this sorted order.
                lstSelectableFiles.Sorting = SortOrder.Ascending;
                lstSelectableFiles.View = View.Details;
                ColumnHeader Header_Name = new ColumnHeader();
                ColumnHeader Header_Type = new ColumnHeader();
                Header_Name.Text = "FileName";
                Header_Name.Width = 500;
                Header_Type.Text = "Path";
                Header_Type.Width = 500;
                // Column order is relied on elsewhere: CopySelectedFiles, Delete and
                // btnCreate_Click read SubItems[0] as the file name and SubItems[1] as its folder
                // path.
                ColumnHeader[] Headers = { Header_Name, Header_Type };
                lstSelectableFiles.Columns.AddRange(Headers);
                // The 500 widths set above are replaced here by widths that fit the header text.
                lstSelectableFiles.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                // The lower list gets the same two-column layout, so rows can move between the
                // lists with their subitems in the same positions.
                lstSelectedFiles.FullRowSelect = true;
                lstSelectedFiles.GridLines = true;
                lstSelectedFiles.Sorting = SortOrder.Ascending;
                lstSelectedFiles.View = View.Details;
                ColumnHeader Header_Name2 = new ColumnHeader();
                ColumnHeader Header_Type2 = new ColumnHeader();
                Header_Name2.Text = "FileName";
                Header_Name2.Width = 500;
                Header_Type2.Text = "Path";
                Header_Type2.Width = 500;
                ColumnHeader[] Headers2 = { Header_Name2, Header_Type2 };
                lstSelectedFiles.Columns.AddRange(Headers2);
                lstSelectedFiles.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            catch (Exception) {

            }
        }
        /// <summary>
        /// Init Dgv Edit Meta
        /// </summary>
        private void InitDgvEditMeta()
        {
            try {
                //DataGridViewのセルのデフォルトスタイルを設定
                dgvEditMeta.DefaultCellStyle.ForeColor = Color.Black;
                //行の追加を禁止
                dgvEditMeta.AllowUserToAddRows = false;
                //１列目
                DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
                col0.Width = 100;
                col0.HeaderText = "MetaParameter";
                // Column 0 holds the parameter and column 1 its value; RegMetaParam,
                // RegMetaParamFromFile and GetMetaInfo all index cells this way.
                dgvEditMeta.Columns.Add(col0);

                //列を追加
                DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
                col1.Width = 100;
                col1.HeaderText = "Value";
                dgvEditMeta.Columns.Add(col1);

                // Replaces the row height of 21 set in InitializeComponent; only rows added after
                // this point take the template height.
                dgvEditMeta.ColumnHeadersHeight = 15;
                dgvEditMeta.RowTemplate.Height = 15;
            }
            catch (Exception) {

            }
        }
        /// <summary>
        /// Button Select Folder Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFolder_Click(object sender, System.EventArgs e)
        {
            try {
                // On Cancel neither the field nor the text box changes.
                DialogResult result = fldrBrwsrDlg.ShowDialog();
                if (result == DialogResult.OK) {
                    m_sFolderName = fldrBrwsrDlg.SelectedPath;
                    // Setting Text raises txtFolderName_TextChanged, which stores the path again
                    // and raises the file-list request, so no request is raised here.
                    txtFolderName.Text = m_sFolderName;
                }
                else {
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// txtFolderName DragDrop event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFolderName_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try {
                // Only the first dropped path is used. If the data is not a file drop, GetData
                // gives no array and the cast or index throws, which the catch swallows.
                string fullname = ((string[])e.Data.GetData(DataFormats.FileDrop, false))[0];
                if (Directory.Exists(fullname)) {
                    // This assignment runs TextChanged before the field is set on the next line;
                    // that handler reads the same text, so both end with the same value.
                    txtFolderName.Text = fullname;
                    m_sFolderName = fullname;
                }
                else {
                    MessageBox.Show("Select Folder");
                    return;
                }

                // Processes pending window messages, such as repaints, before the drop handler
                // returns.
                Application.DoEvents();
            }
            catch (Exception) {
            }
        }

        /// <summary>
        ///txtFolderName DragEnter event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFolderName_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try {
                // A Copy effect is what allows the later DragDrop event to fire; None refuses data
                // that is not a file list.
                if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                    e.Effect = DragDropEffects.Copy;
                }
                else {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Start to create
        /// </summary>
        private void StartCreate()
        {
            // Sends a bare "StartCreate" request with neither Message nor Messages set.
            try {
                cArgues em = new cArgues();
                em.Item = "StartCreate";
                //Window操作時のイベントの処理
                if (NotifyEvent != null) {
                    NotifyEvent(em);
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// txtFolderName TextChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFolderName_TextChanged(object sender, System.EventArgs e)
        {
            try {
                // This handler is wired only to txtFolderName, so the sender is that box.
                TextBox txt = (TextBox)sender;
                m_sFolderName = txt.Text;
                // Repaints the box with the new text before the list request, which may take a
                // while, runs in the handler.
                txt.Update();
                // The list request is raised only when cUtility.IsFolder returns true for the
                // text; otherwise the current file list stays as it is.
                if (cUtility.IsFolder(m_sFolderName) == true) {
                    CreateFileList();
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Create File List of selecTable and AdditionTable
        /// </summary>
        private void CreateFileList()
        {
            try {
                if (m_sFolderName == null) {
                    return;
                }
                // Request "FolderName" with the folder path as Message.
                cArgues em = new cArgues();
                em.Item = "FolderName";
                em.Message = m_sFolderName;
                //Window操作時のイベントの処理
                if (NotifyEvent != null) {
                    NotifyEvent(em);
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Add the file list on the ListView
        /// </summary>
        /// <param name="in_sFileList"></param>
        public void AddFileList(ArrayList in_sFileList)
        {
            // Each element must be a string[] of file name then folder path, which matches the two
            // columns. The count label shows the size of the incoming list and is not updated when
            // rows later move between lists.
            try {
                int nCount = in_sFileList.Count;
                lblFileCount.Text = nCount.ToString();

                // The current cursor is saved so it can be put back after the wait cursor is shown
                // during the fill.
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // Redraw is suspended while rows are added and done once at EndUpdate.
                lstSelectableFiles.BeginUpdate();
                // Replaces the whole upper list, while rows in lstSelectedFiles are left in place.
                lstSelectableFiles.Items.Clear();
                foreach (string[] sFile in in_sFileList) {
                    lstSelectableFiles.Items.Add(new ListViewItem(sFile));
                }
                lstSelectableFiles.EndUpdate();
                Cursor.Current = current;
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Button Add File Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_File_Click(object sender, System.EventArgs e)
        {
            try {
                CopySelectedFiles();
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Copy Files which has been selected on the above ListView
        /// </summary>
        private void CopySelectedFiles()
        {
            try {
                int nSelectedNumber = lstSelectableFiles.SelectedItems.Count;
                // Copying and removing happen in two passes because removing an item while
                // enumerating SelectedItems would change that collection mid-loop. Example: three
                // selected rows are first added below, then the second pass removes those three
                // from the upper list.
                foreach (ListViewItem item in lstSelectableFiles.SelectedItems) {
                    string[] sFile = new string[2];
                    sFile[0] = item.SubItems[0].Text;
                    sFile[1] = item.SubItems[1].Text;
                    lstSelectedFiles.Items.Add(new ListViewItem(sFile));
                }
                foreach (ListViewItem item in lstSelectableFiles.SelectedItems) {
                    item.Remove();
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Register meta-parameter which was wrote on the above textbox
        /// </summary>
        private void btnAdd_MetaParam_Click(object sender, System.EventArgs e)
        {
            try {
                RegMetaParam();
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Register
        /// </summary>
        private void RegMetaParam()
        {
            try {
                // There is no check of the text, so empty strings and duplicate parameters both
                // become rows.
                string sMetaParameter = txtMetaParam.Text;
                string sValue = txtMetaValue.Text;
                // New rows are appended, so the last index is the new row. Example: with 2 rows
                // the new row is index 2 and its header shows "3". Header numbers are not
                // recomputed after a delete, so gaps can appear.
                dgvEditMeta.Rows.Add();
                int nIndex = dgvEditMeta.Rows.Count - 1;
                dgvEditMeta.Rows[nIndex].HeaderCell.Value = (nIndex + 1).ToString();
                dgvEditMeta.Rows[nIndex].Cells[0].Value = sMetaParameter;
                dgvEditMeta.Rows[nIndex].Cells[1].Value = sValue;
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Register Meta Parameter from meta-info-file
        /// </summary>
        /// <param name="in_hdrXmlContensts"></param>
        public void RegMetaParamFromFile(ArrayList in_hdrXmlContensts)
        {
            try {
                // Appends to existing rows. Each entry is split on commas: "Name,ABC" gives
                // parameter "Name" and value "ABC", and for "a,b,c" the value is "b". An entry
                // with no comma makes sMeta[1] throw, ending the loop with the earlier rows kept.
                foreach (string sMetaInfo in in_hdrXmlContensts) {
                    //Split the text by comma
                    string[] sMeta = sMetaInfo.Split(',');
                    string sMetaParameter = sMeta[0];
                    string sValue = sMeta[1];

                    dgvEditMeta.Rows.Add();
                    int nIndex = dgvEditMeta.Rows.Count - 1;
                    dgvEditMeta.Rows[nIndex].HeaderCell.Value = (nIndex + 1).ToString();
                    dgvEditMeta.Rows[nIndex].Cells[0].Value = sMetaParameter;
                    dgvEditMeta.Rows[nIndex].Cells[1].Value = sValue;
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Button Delete Meta Param Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_MetaParam_Click(object sender, System.EventArgs e)
        {
            try {
                int nCount = dgvEditMeta.SelectedRows.Count;
                foreach (DataGridViewRow Row in dgvEditMeta.SelectedRows) {
                    // A new row cannot be removed, so it is skipped; with user row adding
                    // disabled, no such row exists.
                    if (Row.IsNewRow) {
                    }
                    else {
                        dgvEditMeta.Rows.Remove(Row);
                    }
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Button Create Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreate_Click(object sender, System.EventArgs e)
        {
            try {
                cArgues em = new cArgues();
                // Request "CreateHdrXml": Messages holds "TargetFiles", an ArrayList of full
                // paths, and "MetaInfo", the string[,] of pairs.
                em.Item = "CreateHdrXml";
                em.Message = "";
                Dictionary<string, object> Messages = new Dictionary<string, object>();
                // Create the target file list
                int nCount = lstSelectedFiles.Items.Count;
                // File selection is checked before meta information, so with neither only the file
                // error is shown.
                if (nCount != 0) {
                    ArrayList TargetFiles = new ArrayList();
                    for (int i = 0; i < nCount; i++) {
                        string sFileName = lstSelectedFiles.Items[i].Text;
                        // Full path is folder path, a backslash, then file name; folder "C:\data"
                        // and name "a.txt" give "C:\data\a.txt". Items[i].Text is the first
                        // column, the name.
                        string sFile = lstSelectedFiles.Items[i].SubItems[1].Text + "\\" + sFileName;
                        TargetFiles.Add(sFile);
                    }
                    Messages.Add("TargetFiles", TargetFiles);
                    // If GetMetaInfo returns null, GetLength throws and the outer catch ends the
                    // click with no message.
                    string[, ] sMetaInfo = GetMetaInfo();
                    // Dimension 0 is the row count, so an empty grid shows the error instead of
                    // raising the request.
                    if (sMetaInfo.GetLength(0) != 0) {
                        Messages.Add("MetaInfo", sMetaInfo);
                        em.Messages = Messages;
                        //Window操作時のイベントの処理
                        if (NotifyEvent != null) {
                            NotifyEvent(em);
                        }
                    }
                    else {
                        const string caption = "Error";
                        MessageBox.Show("Define Meta Information.", caption, MessageBoxButtons.OK);
                    }
                }
                else {
                    const string caption = "Error";
                    MessageBox.Show("Select Tagrt File", caption, MessageBoxButtons.OK);
                }
            }
            catch (Exception) {

            }
        }
        /// <summary>
        /// Get meta-info
        /// </summary>
        /// <returns></returns>
        private string[, ] GetMetaInfo()
        {
            try {
                int nRow = -1;
                // One array row per grid row: row i goes to [i,0] for the parameter and [i,1] for
                // the value, so 2 grid rows give string[2,2].
                string[, ] sMetaInfo = new string[dgvEditMeta.Rows.Count, 2];
                foreach (DataGridViewRow viewRow in dgvEditMeta.Rows) {
                    nRow++;
                    // A cell whose Value is null makes ToString throw, and the catch then returns
                    // null for the whole grid; an empty string is kept as is.
                    string sMeta = viewRow.Cells[0].Value.ToString();
                    string sName = viewRow.Cells[1].Value.ToString();
                    sMetaInfo[nRow, 0] = sMeta;
                    sMetaInfo[nRow, 1] = sName;
                }
                return sMetaInfo;
            }
            catch (Exception) {
                return null;
            }
        }
        /// <summary>
        /// Button Delete File Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_File_Click(object sender, System.EventArgs e)
        {
            try {
                Delete();
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Delete file like above
        /// </summary>
        private void Delete()
        {
            // Moves selected rows back to the upper list in the same two passes as
            // CopySelectedFiles; upper-list sorting puts them back in name order, and the count
            // label is not changed.
            try {
                int nSelectedNumber = lstSelectedFiles.SelectedItems.Count;
                foreach (ListViewItem item in lstSelectedFiles.SelectedItems) {
                    string[] sFile = new string[2];
                    sFile[0] = item.SubItems[0].Text;
                    sFile[1] = item.SubItems[1].Text;
                    lstSelectableFiles.Items.Add(new ListViewItem(sFile));
                }
                foreach (ListViewItem item in lstSelectedFiles.SelectedItems) {
                    item.Remove();
                }
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Button Save Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try {
                Save();
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// To save the information which was input on the above given text
        /// </summary>
        private void Save()
        {
            try {
                DialogResult result = saveFileDlg.ShowDialog();

                //OKの場合のみ保存
                if (result == DialogResult.OK) {
                    string sFileName = saveFileDlg.FileName;
                    // Unlike btnCreate_Click, Save checks neither for null nor for zero rows and
                    // sends whatever GetMetaInfo returned.
                    string[, ] sMetaInfo = GetMetaInfo();
                    cArgues em = new cArgues();
                    // Request "SaveMetaInfoFile": Messages holds "FileName", the chosen path, and
                    // "MetaInfo", the pairs.
                    em.Item = "SaveMetaInfoFile";
                    Dictionary<string, object> Messages = new Dictionary<string, object>();
                    Messages.Add("FileName", sFileName);
                    Messages.Add("MetaInfo", sMetaInfo);
                    em.Messages = Messages;
                    
                    if (NotifyEvent != null) {
                        NotifyEvent(em);
                    }

                }
            }
            catch (Exception) {

            }
        }
        /// <summary>
        /// Button Select Meta-Information File Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectMetaInfoFile_Click(object sender, System.EventArgs e)
        {
            try {
                //ファイル名クリア
                txtMetaInfoFileName.Text = "";
                //ダイアログを表示する
                DialogResult result = openFileDlg.ShowDialog();
                //OKの場合のみファイル名のやり取りを行う
                if (result == DialogResult.OK) {
                    // Setting Text on the next line raises TextChanged, which stores the name
                    // again and raises the read request.
                    m_sMetaInfoFileName = openFileDlg.FileName;
                    txtMetaInfoFileName.Text = m_sMetaInfoFileName;
                }
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Init Open File Dialog
        /// </summary>
        private void InitOpenFileDialog()
        {
            try {
                // Clears the "openFileDialog1" default that InitializeComponent puts in the box.
                openFileDlg.FileName = "";
                openFileDlg.Filter = "MetaInfo File(*.txt)|*.txt|All Files(*.*)|*.*";
                // FilterIndex is 1-based, so 1 selects the *.txt entry.
                openFileDlg.FilterIndex = 1;
                openFileDlg.Title = "Select Open File";
                openFileDlg.RestoreDirectory = true;
                // The dialog itself refuses names of files that do not exist.
                openFileDlg.CheckFileExists = true;
                openFileDlg.CheckPathExists = true;
            }
            catch (Exception) {

            }
        }
        /// <summary>
        /// txtMetaInfoFile DragDrop event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMetaInfoFileName_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try {
                string fullname = ((string[])e.Data.GetData(DataFormats.FileDrop, false))[0];
                // Only an existing file is accepted; the field is set by the TextChanged handler
                // that this assignment raises.
                if (File.Exists(fullname)) {
                    txtMetaInfoFileName.Text = fullname;
                }
                else {
                    MessageBox.Show("Select MetaInfo File");
                    return;
                }
                Application.DoEvents();
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// txtMetaInfoFile DragEnter event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMetaInfoFileName_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try {
                if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                    e.Effect = DragDropEffects.Copy;
                }
                else {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception) {

            }
        }
        /// <summary>
        /// Button Clear All Meta Info
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearMetaInfo_Click(object sender, EventArgs e)
        {
            try {
                // Removes all pairs but leaves the file name box as it is; since TextChanged fires
                // only on a change, re-reading the same file needs the text changed.
                dgvEditMeta.Rows.Clear();
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Init Save File Dialog
        /// </summary>
        private void InitSaveFileDialog()
        {
            try {
                // Starts with a default name; RestoreDirectory puts the process's current
                // directory back after the dialog closes.
                saveFileDlg.FileName = "MetaInfo.txt";
                saveFileDlg.InitialDirectory = @"C:\";
                saveFileDlg.Filter = "MetaInfoFile(*.txt)|*.txt|All Files(*.*)|*.*";
                saveFileDlg.FilterIndex = 1;
                saveFileDlg.Title = "Select save file.";
                saveFileDlg.RestoreDirectory = true;
                // Asks before replacing an existing file.
                saveFileDlg.OverwritePrompt = true;
                saveFileDlg.CheckPathExists = true;
            }
            catch (Exception) {

            }
        }
        /// <summary>
        /// Text change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMetaInfoFileName_TextChanged(object sender, EventArgs e)
        {
            try {
                TextBox txt = (TextBox)sender;
                m_sMetaInfoFileName = txt.Text;
                txt.Update();
                // The read request is raised only when cUtility.IsFile returns true for the text;
                // the pairs that come back are appended after any rows already in the grid.
                if (cUtility.IsFile(m_sMetaInfoFileName) == true) {
                    UpdateMetaInfo();
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// To update the Meta-Info
        /// </summary>
        private void UpdateMetaInfo()
        {
            try {
                if (m_sMetaInfoFileName == null) {
                    return;
                }
                cArgues em = new cArgues();
                // Request "ReadMetaInfoFile" with the file path as Message.
                em.Item = "ReadMetaInfoFile";
                em.Message = m_sMetaInfoFileName;
                //Window操作時のイベントの処理
                if (NotifyEvent != null) {
                    NotifyEvent(em);
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit dispose; the base class disposes
            // the form and its controls.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
#region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new System.Windows.Forms.Label();
            txtFolderName = new System.Windows.Forms.TextBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            btnSelectFolder = new System.Windows.Forms.Button();
            grpbox = new System.Windows.Forms.GroupBox();
            lblFileCount = new System.Windows.Forms.Label();
            lblFileCountLabel = new System.Windows.Forms.Label();
            lstSelectedFiles = new System.Windows.Forms.ListView();
            lstSelectableFiles = new System.Windows.Forms.ListView();
            btnDelete_File = new System.Windows.Forms.Button();
            btnAdd_File = new System.Windows.Forms.Button();
            label12 = new System.Windows.Forms.Label();
            btnAdd_MetaParam = new System.Windows.Forms.Button();
            btnDelete_MetaParam = new System.Windows.Forms.Button();
            groupBox2 = new System.Windows.Forms.GroupBox();
            btnClearMetaInfo = new System.Windows.Forms.Button();
            dgvEditMeta = new System.Windows.Forms.DataGridView();
            btnSave = new System.Windows.Forms.Button();
            btnCreate = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txtMetaValue = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            btnSelectMetaInfoFile = new System.Windows.Forms.Button();
            txtMetaInfoFileName = new System.Windows.Forms.TextBox();
            txtMetaParam = new System.Windows.Forms.TextBox();
            fldrBrwsrDlg = new System.Windows.Forms.FolderBrowserDialog();
            openFileDlg = new System.Windows.Forms.OpenFileDialog();
            saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            groupBox1.SuspendLayout();
            grpbox.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvEditMeta)).BeginInit();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.ForeColor = System.Drawing.Color.White;
            lblTitle.Location = new System.Drawing.Point(120, 12);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(182, 27);
            lblTitle.TabIndex = 4;
            lblTitle.Text = "MetaFileCreator";
            // 
            // txtFolderName
            // 
            txtFolderName.AllowDrop = true;
            txtFolderName.Location = new System.Drawing.Point(16, 15);
            txtFolderName.Multiline = true;
            txtFolderName.Name = "txtFolderName";
            txtFolderName.Size = new System.Drawing.Size(340, 40);
            txtFolderName.TabIndex = 3;
            txtFolderName.TextChanged += new System.EventHandler(txtFolderName_TextChanged);
            txtFolderName.DragDrop += new System.Windows.Forms.DragEventHandler(txtFolderName_DragDrop);
            txtFolderName.DragEnter += new System.Windows.Forms.DragEventHandler(txtFolderName_DragEnter);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(btnSelectFolder);
            groupBox1.Controls.Add(txtFolderName);
            groupBox1.ForeColor = System.Drawing.Color.White;
            groupBox1.Location = new System.Drawing.Point(9, 46);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(408, 63);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Text = "Select a folder";
            // 
            // btnSelectFolder
            // 
            btnSelectFolder.ForeColor = System.Drawing.Color.Black;
            btnSelectFolder.Location = new System.Drawing.Point(362, 15);
            btnSelectFolder.Name = "btnSelectFolder";
            btnSelectFolder.Size = new System.Drawing.Size(31, 42);
            btnSelectFolder.TabIndex = 4;
            btnSelectFolder.Text = "...";
            btnSelectFolder.UseVisualStyleBackColor = true;
            btnSelectFolder.Click += new System.EventHandler(btnSelectFolder_Click);
            // 
            // grpbox
            // 
            grpbox.Controls.Add(lblFileCount);
            grpbox.Controls.Add(lblFileCountLabel);
            grpbox.Controls.Add(lstSelectedFiles);
            grpbox.Controls.Add(lstSelectableFiles);
            grpbox.Controls.Add(btnDelete_File);
            grpbox.Controls.Add(btnAdd_File);
            grpbox.ForeColor = System.Drawing.Color.White;
            grpbox.Location = new System.Drawing.Point(10, 115);
            grpbox.Name = "grpbox";
            grpbox.Size = new System.Drawing.Size(407, 326);
            grpbox.TabIndex = 0;
            grpbox.TabStop = false;
            grpbox.Text = "Select files which attach hdrxml file";
            // 
            // lblFileCount
            // 
            lblFileCount.Location = new System.Drawing.Point(88, 18);
            lblFileCount.Name = "lblFileCount";
            lblFileCount.Size = new System.Drawing.Size(38, 23);
            lblFileCount.TabIndex = 16;
            lblFileCount.Text = "0";
            lblFileCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFileCountLabel
            // 
            lblFileCountLabel.Location = new System.Drawing.Point(13, 18);
            lblFileCountLabel.Name = "lblFileCountLabel";
            lblFileCountLabel.Size = new System.Drawing.Size(69, 23);
            lblFileCountLabel.TabIndex = 15;
            lblFileCountLabel.Text = "File Count：";
            lblFileCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstSelectedFiles
            // 
            lstSelectedFiles.Location = new System.Drawing.Point(15, 198);
            lstSelectedFiles.Name = "lstSelectedFiles";
            lstSelectedFiles.Size = new System.Drawing.Size(377, 117);
            lstSelectedFiles.TabIndex = 13;
            lstSelectedFiles.UseCompatibleStateImageBehavior = false;
            // 
            // lstSelectableFiles
            // 
            lstSelectableFiles.Location = new System.Drawing.Point(15, 44);
            lstSelectableFiles.Name = "lstSelectableFiles";
            lstSelectableFiles.Size = new System.Drawing.Size(377, 117);
            lstSelectableFiles.TabIndex = 12;
            lstSelectableFiles.UseCompatibleStateImageBehavior = false;
            // 
            // btnDelete_File
            // 
            btnDelete_File.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            btnDelete_File.ForeColor = System.Drawing.Color.Black;
            btnDelete_File.Location = new System.Drawing.Point(217, 168);
            btnDelete_File.Name = "btnDelete_File";
            btnDelete_File.Size = new System.Drawing.Size(63, 23);
            btnDelete_File.TabIndex = 9;
            btnDelete_File.Text = "Delete";
            btnDelete_File.UseVisualStyleBackColor = true;
            btnDelete_File.Click += new System.EventHandler(btnDelete_File_Click);
            // 
            // btnAdd_File
            // 
            btnAdd_File.ForeColor = System.Drawing.Color.Black;
            btnAdd_File.Location = new System.Drawing.Point(148, 169);
            btnAdd_File.Name = "btnAdd_File";
            btnAdd_File.Size = new System.Drawing.Size(63, 23);
            btnAdd_File.TabIndex = 7;
            btnAdd_File.Text = "▼";
            btnAdd_File.UseVisualStyleBackColor = true;
            btnAdd_File.Click += new System.EventHandler(btnAdd_File_Click);
            // 
            // label12
            // 
            label12.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label12.ForeColor = System.Drawing.Color.White;
            label12.Location = new System.Drawing.Point(355, 20);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(62, 16);
            label12.TabIndex = 8;
            label12.Text = "Ver.00.50";
            // 
            // btnAdd_MetaParam
            // 
            btnAdd_MetaParam.ForeColor = System.Drawing.Color.Black;
            btnAdd_MetaParam.Location = new System.Drawing.Point(264, 84);
            btnAdd_MetaParam.Name = "btnAdd_MetaParam";
            btnAdd_MetaParam.Size = new System.Drawing.Size(60, 50);
            btnAdd_MetaParam.TabIndex = 7;
            btnAdd_MetaParam.Text = "▼";
            btnAdd_MetaParam.UseVisualStyleBackColor = true;
            btnAdd_MetaParam.Click += new System.EventHandler(btnAdd_MetaParam_Click);
            // 
            // btnDelete_MetaParam
            // 
            btnDelete_MetaParam.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            btnDelete_MetaParam.ForeColor = System.Drawing.Color.Black;
            btnDelete_MetaParam.Location = new System.Drawing.Point(331, 111);
            btnDelete_MetaParam.Name = "btnDelete_MetaParam";
            btnDelete_MetaParam.Size = new System.Drawing.Size(60, 23);
            btnDelete_MetaParam.TabIndex = 9;
            btnDelete_MetaParam.Text = "Delete";
            btnDelete_MetaParam.UseVisualStyleBackColor = true;
            btnDelete_MetaParam.Click += new System.EventHandler(btnDelete_MetaParam_Click);
            // 
            // groupBox2
            // 
            groupBox2.BackColor = System.Drawing.Color.Transparent;
            groupBox2.Controls.Add(btnClearMetaInfo);
            groupBox2.Controls.Add(dgvEditMeta);
            groupBox2.Controls.Add(btnSave);
            groupBox2.Controls.Add(btnCreate);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(txtMetaValue);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(btnSelectMetaInfoFile);
            groupBox2.Controls.Add(txtMetaInfoFileName);
            groupBox2.Controls.Add(btnDelete_MetaParam);
            groupBox2.Controls.Add(txtMetaParam);
            groupBox2.Controls.Add(btnAdd_MetaParam);
            groupBox2.ForeColor = System.Drawing.Color.White;
            groupBox2.Location = new System.Drawing.Point(438, 31);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(408, 410);
            groupBox2.TabIndex = 9;
            groupBox2.TabStop = false;
            groupBox2.Text = "Meta Information";
            // 
            // btnClearMetaInfo
            // 
            btnClearMetaInfo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            btnClearMetaInfo.ForeColor = System.Drawing.Color.Black;
            btnClearMetaInfo.Location = new System.Drawing.Point(331, 84);
            btnClearMetaInfo.Name = "btnClearMetaInfo";
            btnClearMetaInfo.Size = new System.Drawing.Size(60, 23);
            btnClearMetaInfo.TabIndex = 23;
            btnClearMetaInfo.Text = "All Clear";
            btnClearMetaInfo.UseVisualStyleBackColor = true;
            btnClearMetaInfo.Click += new System.EventHandler(btnClearMetaInfo_Click);
            // 
            // dgvEditMeta
            // 
            dgvEditMeta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvEditMeta.Location = new System.Drawing.Point(15, 140);
            dgvEditMeta.Name = "dgvEditMeta";
            dgvEditMeta.RowTemplate.Height = 21;
            dgvEditMeta.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvEditMeta.Size = new System.Drawing.Size(376, 203);
            dgvEditMeta.TabIndex = 22;
            // 
            // btnSave
            // 
            btnSave.ForeColor = System.Drawing.Color.Black;
            btnSave.Location = new System.Drawing.Point(15, 349);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(60, 50);
            btnSave.TabIndex = 21;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // btnCreate
            // 
            btnCreate.ForeColor = System.Drawing.Color.Black;
            btnCreate.Location = new System.Drawing.Point(264, 349);
            btnCreate.Name = "btnCreate";
            btnCreate.Size = new System.Drawing.Size(127, 50);
            btnCreate.TabIndex = 20;
            btnCreate.Text = "Create HdrXml File";
            btnCreate.UseVisualStyleBackColor = true;
            btnCreate.Click += new System.EventHandler(btnCreate_Click);
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(13, 111);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(69, 23);
            label3.TabIndex = 19;
            label3.Text = "Value";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(13, 84);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(91, 23);
            label2.TabIndex = 17;
            label2.Text = "Meta Parameter";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMetaValue
            // 
            txtMetaValue.Location = new System.Drawing.Point(103, 113);
            txtMetaValue.Name = "txtMetaValue";
            txtMetaValue.Size = new System.Drawing.Size(155, 19);
            txtMetaValue.TabIndex = 18;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(13, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(163, 12);
            label1.TabIndex = 17;
            label1.Text = "Save Meta Information File";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSelectMetaInfoFile
            // 
            btnSelectMetaInfoFile.ForeColor = System.Drawing.Color.Black;
            btnSelectMetaInfoFile.Location = new System.Drawing.Point(360, 28);
            btnSelectMetaInfoFile.Name = "btnSelectMetaInfoFile";
            btnSelectMetaInfoFile.Size = new System.Drawing.Size(31, 42);
            btnSelectMetaInfoFile.TabIndex = 5;
            btnSelectMetaInfoFile.Text = "...";
            btnSelectMetaInfoFile.UseVisualStyleBackColor = true;
            btnSelectMetaInfoFile.Click += new System.EventHandler(btnSelectMetaInfoFile_Click);
            // 
            // txtMetaInfoFileName
            // 
            txtMetaInfoFileName.AllowDrop = true;
            txtMetaInfoFileName.Location = new System.Drawing.Point(15, 30);
            txtMetaInfoFileName.Multiline = true;
            txtMetaInfoFileName.Name = "txtMetaInfoFileName";
            txtMetaInfoFileName.Size = new System.Drawing.Size(340, 40);
            txtMetaInfoFileName.TabIndex = 5;
            txtMetaInfoFileName.TextChanged += new System.EventHandler(txtMetaInfoFileName_TextChanged);
            txtMetaInfoFileName.DragDrop += new System.Windows.Forms.DragEventHandler(txtMetaInfoFileName_DragDrop);
            txtMetaInfoFileName.DragEnter += new System.Windows.Forms.DragEventHandler(txtMetaInfoFileName_DragEnter);
            // 
            // txtMetaParam
            // 
            txtMetaParam.Location = new System.Drawing.Point(103, 86);
            txtMetaParam.Name = "txtMetaParam";
            txtMetaParam.Size = new System.Drawing.Size(155, 19);
            txtMetaParam.TabIndex = 10;
            // 
            // openFileDlg
            // 
            openFileDlg.FileName = "openFileDialog1";
            // 
            // frmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(200)))));
            ClientSize = new System.Drawing.Size(858, 453);
            Controls.Add(groupBox2);
            Controls.Add(label12);
            Controls.Add(grpbox);
            Controls.Add(groupBox1);
            Controls.Add(lblTitle);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmMain";
            Text = "LabTools";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            grpbox.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvEditMeta)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
#endregion

        /// <summary>
        /// Every request from this form goes through this signature; the Item of the cArgues object
        /// names it as "FolderName", "ReadMetaInfoFile", "CreateHdrXml", "SaveMetaInfoFile" or
        /// "StartCreate".
        /// </summary>
        public delegate void MsgEventHdl(cArgues e);
        /// <summary>
        /// Raised synchronously on the UI thread inside try blocks, so an exception thrown by a
        /// subscriber is swallowed by the raising method.
        /// </summary>
        public event MsgEventHdl NotifyEvent;

    }
}
