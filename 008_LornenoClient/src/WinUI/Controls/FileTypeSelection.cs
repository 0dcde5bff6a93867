/*
 * Shows the file types listed in an XML file as a two-level checkbox tree of categories and their
 * file types, with a third, partially checked state drawn through Win32 state images. Each node's
 * state is kept in step with the Check attribute of its element in the loaded XmlDocument. Callers
 * run Initialize or ResetAllFileTypes with a file path and a list of default extensions, read the
 * checked names with GetFinalSelection, and write the document back with SaveFileTypes. Reload
 * parses the file, builds the tree, and adds any default extension not found in the XML as a
 * checked entry of the last category. Programmatic state changes run with the AfterCheck handler
 * detached, so tvw_AfterCheck and the events it raises do not re-enter during them.
 * TriStateTreeNode holds each node's three-valued state and recomputes its parent from its
 * siblings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using System.Resources;


using Lorneno.Common;


namespace Lorneno.Client.WinUI.Controls
{

    public class FileTypeSelection : System.Windows.Forms.UserControl, IDisposable
    {
        #region Variables

        /// <summary>
        /// Installed by the constructor as the tree's state image list, so its images replace the
        /// stock checkboxes; TriStateTreeNode picks the image with state values 1, 2 and 3 for
        /// unchecked, checked and partial.
        /// </summary>
        private System.Windows.Forms.ImageList imageList2;
        
        /// <summary>
        /// Normal node images; Reload restores it from imlBackup and then appends one icon per file
        /// type that IconList returns an icon for, so indexes past the backup count refer to those
        /// appended icons.
        /// </summary>
        private System.Windows.Forms.ImageList imagelist1;
        /// <summary>
        /// Unmodified copy of the stock images, used only to rebuild imagelist1.
        /// </summary>
        private System.Windows.Forms.ImageList imlBackup;

        #region PInvoke Constants
        //--------TreeViewConstant For Stateimages-----------
		public const uint TV_FIRST = 0x1100;          // Tree-View messages
		public const uint TVSIL_NORMAL = 0;
		public const uint TVSIL_STATE = 2;
		public const uint TVM_SETIMAGELIST = TV_FIRST + 9;
		public const uint TVM_GETNEXTITEM  = (TV_FIRST + 10);

		public const uint TVIF_HANDLE = 0x0010;
		public const uint TVIF_STATE = 0x0008;
		/// <summary>
		/// Bits 12 to 15 of a tree item's state hold its state image index, which is why GetTVItem
		/// shifts the index left by 12.
		/// </summary>
		public const uint TVIS_STATEIMAGEMASK  = 0xF000;    
		public const uint TVM_SETITEM = (TV_FIRST + 13);
		public const uint TVGN_ROOT = 0x0;

		#endregion

		#region PInvoke

        /// <summary>
        /// Overload passing lParam as a plain uint, used here to pass an image list handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint SendMessage (IntPtr hWnd, uint Msg, uint wParam, uint lParam);    
		#endregion

		private TreeView tvwXMlTree;

		/// <summary>
		/// Raised with a file type's Name and its tree node each time that file type is checked by
		/// a click on it or its category, or by AddFileType; FileTypeSelectionCompleted follows
		/// once per batch.
		/// </summary>
		public event FileTypeSelectedDelegate FileTypeSelected;
		public event EventHandler FileTypeSelectionCompleted;
        public event EventHandler FileTypesChanged;

		/// <summary>
		/// Icon source queried by extension; when it returns null the node keeps image 0.
		/// </summary>
		private IconList icl = IconList.GetIconList();
        /// <summary>
        /// Lowercased default extensions mapped to themselves; kept whole after loading and
        /// consulted to decide which unchecked XML entries start checked and by ResetTreeNode.
        /// </summary>
        private System.Collections.Hashtable htDefaultFilters = null;
        /// <summary>
        /// Starts as the same set as htDefaultFilters; AddTreeNode removes each entry it meets
        /// among the XML file types, so what remains after building is the set Reload must add as
        /// new entries.
        /// </summary>
        private System.Collections.Hashtable htLocalDefaultFileType = null;

		private int iCount = 0;

		/// <summary>
		/// Parsed contents of _filePath; SetNodeState writes each node's state into its element's
		/// Check attribute, so this document, not the tree, is what GetFinalSelection reads and
		/// SaveFileTypes writes.
		/// </summary>
		private XmlDocument doc = new XmlDocument();

		private string _filePath;

		private System.ComponentModel.IContainer components;
        #endregion

		#region Constructor

		public FileTypeSelection()
		{
            InitializeComponent();

            
            htDefaultFilters = new System.Collections.Hashtable();
            htLocalDefaultFileType = new System.Collections.Hashtable();
            
			// Reading Handle creates the tree's window if needed; TVSIL_STATE makes imageList2 the
			// state image list, so checkbox glyphs come from it and a third state can be drawn.
			SendMessage(tvwXMlTree.Handle, TVM_SETIMAGELIST, TVSIL_STATE, (uint)this.imageList2.Handle);
		}

		#endregion
		
		#region Clean up resources

		/// <summary>
		/// The three image lists were created inside components, so disposing components releases
		/// them on this path.
		/// </summary>
		protected override void Dispose( bool disposing )
		{

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileTypeSelection));
            this.tvwXMlTree = new System.Windows.Forms.TreeView();
            this.imagelist1 = new System.Windows.Forms.ImageList(this.components);
            this.imlBackup = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // tvwXMlTree
            // 
            this.tvwXMlTree.CheckBoxes = true;
            this.tvwXMlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwXMlTree.ImageList = this.imagelist1;
            this.tvwXMlTree.Location = new System.Drawing.Point(0, 0);
            this.tvwXMlTree.Name = "tvwXMlTree";
            this.tvwXMlTree.Size = new System.Drawing.Size(150, 150);
            this.tvwXMlTree.TabIndex = 0;
            this.tvwXMlTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvw_AfterCheck);
            // 
            // imagelist1
            // 
            this.imagelist1.ImageSize = new System.Drawing.Size(16, 16);
            this.imagelist1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelist1.ImageStream")));
            this.imagelist1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imlBackup
            // 
            this.imlBackup.ImageSize = new System.Drawing.Size(16, 16);
            this.imlBackup.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlBackup.ImageStream")));
            this.imlBackup.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList2
            // 
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FileTypeSelection
            // 
            this.Controls.Add(this.tvwXMlTree);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FileTypeSelection";
            this.Load += new System.EventHandler(this.FileTypeSelection_Load);
            this.ResumeLayout(false);

        }

		#endregion

        #region Private Functions
        /// <summary>
        /// Lowercases each filter and stores it in both tables, so "TXT" and "txt" give one entry;
        /// existing entries are kept, and a null array throws.
        /// </summary>
        private void LoadDefaultFileTypes(string[] arrFilters)
        {
            for (int iCnt = 0; iCnt < arrFilters.Length; iCnt++)
            {
                string sVal = arrFilters[iCnt];
                htDefaultFilters[sVal.ToLower()] = sVal.ToLower();
                htLocalDefaultFileType[sVal.ToLower()] = sVal.ToLower();
            }
        }
        #endregion


		#region Public Functions
        /// <summary>
        /// Rejects a null or empty path, adds the filters to the default tables without clearing
        /// them, then builds the tree through Reload; it must run before the methods that read doc
        /// or _filePath.
        /// </summary>
        public void Initialize(string sFilePath, string[] arrFilters)
		{
			if ((sFilePath == null) || (sFilePath.Length == 0))
				throw new System.NullReferenceException("filePath cannot be null or empty");
			this._filePath = sFilePath;
            LoadDefaultFileTypes( arrFilters);
			Reload();
		}

        /// <summary>
        /// Replaces the default set and reapplies it to the tree already built, without rereading
        /// the file: every file type in the new set becomes checked, all others unchecked, and each
        /// category is recomputed from its children.
        /// </summary>
        public void ResetAllFileTypes(string sFilePath, string[] arrFilters)
        {
            if ((sFilePath == null) || (sFilePath.Length == 0))
                throw new System.NullReferenceException("filePath cannot be null or empty");
            // The new path is not read here; it is used by the next Reload and by SaveFileTypes.
            this._filePath = sFilePath;
            htDefaultFilters.Clear();
            htLocalDefaultFileType.Clear();
            LoadDefaultFileTypes( arrFilters);

            // Notify Subscribers
            if (FileTypesChanged != null)
                FileTypesChanged(this, EventArgs.Empty);

            // This will enable us to disable CheckEvent propagation forwarded if we enable it
            DetachAfterCheckEvent();

            // We use this to check for the checked nodes in the hashtable loaded from default
            if (tvwXMlTree != null)
            {
                // Top-level nodes are categories; ResetTreeNode sets only their descendants, and
                // each child's SetNodeState with true recomputes the category.
                foreach( TreeNode node in tvwXMlTree.Nodes)
                    ResetTreeNode(node as TriStateTreeNode);

                tvwXMlTree.Refresh();
            }

            // This will enable us to enble CheckEvent propagation forwarded if its disabled
            AttachAfterCheckEvent();
        }
        
        /// <summary>
        /// Drops icons appended by earlier loads so the list returns to the backup images and new
        /// icon indexes start right after them.
        /// </summary>
        private void ResetImageList()
        {
                imagelist1.Images.Clear();
                foreach( System.Drawing.Image img in imlBackup.Images)
                {
                    imagelist1.Images.Add( img);
                }
        }

		/// <summary>
		/// Rebuilds the whole tree from the file: clear nodes, reset images, parse, add categories
		/// and file types, then add each remaining local default. Errors from loading or building
		/// are shown in a message box; anything else goes to ExceptionPublisher.
		/// </summary>
		public void Reload()
		{
			try
			{
				// Clear all existing Treenodes if any
				tvwXMlTree.Nodes.Clear();

                // For rendering imagelist back, remove all custom FT icon
                ResetImageList();
                int i = imagelist1.Images.Count;

				// Load up the treeview using XML data
				try
				{
					LoadXMLDoc();
					// The node after the document's first child is treated as the root; its
					// children become the top-level categories.
					AddTreeNode(doc.FirstChild.NextSibling, null);

                    //Add local file type that from Local Machine
                    if(htLocalDefaultFileType.Count > 0 )
                    {
                        // Entries still here were not matched in the XML; AddFileType does not
                        // change this table, so the loop over its keys is not disturbed.
                        foreach (string sValue in htLocalDefaultFileType.Keys)
                        {
                            // Added checked only if the last top-level node is the Category with
                            // CategoryID "7"; otherwise the call adds nothing, and a name already
                            // in doc throws.
                            AddFileType(sValue,string.Empty,true);
                        }
                    }
				}
				catch (Exception ex)
				{
				    // Appends the inner exception's message on its own line when there is one.
				    string errorMsg = ex.Message;

					if (ex.InnerException != null)
					{			
						errorMsg = errorMsg + Environment.NewLine + ex.InnerException.Message;
					}
					MessageBox.Show(errorMsg);
				}

                tvwXMlTree.Refresh();
			}
			catch (Exception ex)
			{
                ExceptionPublisher.Publish(ex);
			}
		}

		/// <summary>
		/// Parses _filePath into doc with external resource resolution off, then upgrades a loc-ver
		/// 1.0 document in memory; the upgrade reaches disk only through SaveFileTypes.
		/// </summary>
		private void LoadXMLDoc()
		{
			XmlTextReader reader = null;
			 
			try
			{				
				reader = new XmlTextReader(_filePath);
				reader.XmlResolver = null;
				
				doc.Load(reader);				
				// Expects the root to carry a loc-ver attribute; any value other than "1.0" leaves
				// the document as read.
				if( doc.FirstChild.NextSibling.Attributes["loc-ver"].Value.Equals("1.0") )
				{
					doc.FirstChild.NextSibling.Attributes["loc-ver"].Value = "1.1";
					ConvertChildNodes(doc.FirstChild.NextSibling);
				}

			}
			catch (Exception ex)
			{
				string errorMsg = ex.Message;

				if (ex.InnerException != null)
				{			
					errorMsg = errorMsg + Environment.NewLine + ex.InnerException.Message;
				}
				MessageBox.Show(errorMsg);
			}
			finally
			{
				reader.Close();
			}
		}
		

		/// <summary>
		/// Depth-first rewrite of every descendant's Check attribute: "false" becomes the integer
		/// of CheckState.UnChecked and "true" that of CheckState.Checked, so later Convert.ToInt32
		/// calls can parse it; other values and nodes without Check are left alone.
		/// </summary>
		private void ConvertChildNodes(XmlNode node)
		{
			for(int i = 0 ; i < node.ChildNodes.Count ; i++)
			{
				ConvertChildNodes(node.ChildNodes[i]);

				//Added for FileTypes.XML format conversion as we plan to use Enum for checkstate property
				
				if(node.ChildNodes[i].Attributes["Check"] != null)
				{
					if(node.ChildNodes[i].Attributes["Check"].Value.Equals("false") )
					{
						node.ChildNodes[i].Attributes["Check"].Value = ((int)CheckState.UnChecked).ToString();

					}
					if(node.ChildNodes[i].Attributes["Check"].Value.Equals("true"))
					{
						node.ChildNodes[i].Attributes["Check"].Value = ((int)CheckState.Checked).ToString();
					}
				}
			}

		}

		/// <summary>
		/// Reads the selection from doc rather than the tree: for each category under the root,
		/// collects the Name of each child whose Check parses to Checked, in document order.
		/// Example: txt Checked, doc UnChecked, jpg Checked returns {"txt", "jpg"}.
		/// </summary>
		private string[] GetCheckedNodes()
		{
			ArrayList lstFileTypes = new ArrayList();

			XmlNode rootChildNode =  doc.FirstChild.NextSibling.FirstChild;
			XmlNodeList childNodes;

			do
			{
				childNodes = rootChildNode.ChildNodes;
			    for ( int i = 0 ; i < childNodes.Count ; i++)
				{
					XmlNode node = childNodes[i];
					
					// Check must already be numeric; a 1.0 file's true/false values were converted
					// in LoadXMLDoc.
					CheckState eState = (CheckState)Convert.ToInt32(node.Attributes["Check"].Value);
					if (eState == CheckState.Checked)
					{
						lstFileTypes.Add(node.Attributes["Name"].Value);
					}
				
				}
				rootChildNode = rootChildNode.NextSibling;
			}
			while(rootChildNode != null);

			String[] arr = new String[lstFileTypes.Count];
			lstFileTypes.CopyTo(arr, 0);
			return(arr);
		}

        /// <summary>
        /// Depth-first over the descendants: a node whose tagged element's lowercased Name is in
        /// htDefaultFilters is checked, any other node, including one without a tag, is unchecked.
        /// Each state is set with a parent recompute, so categories end Checked, UnChecked or
        /// Intermediate.
        /// </summary>
        private void ResetTreeNode(TriStateTreeNode parent)
        {
            if (parent != null)
            {
                foreach (TriStateTreeNode node in parent.Nodes)
                {
                    ResetTreeNode(node);

                    // Is a checkbox node with custom attribute Name needed to check agains map
                    XmlNode nodeTag = (XmlNode)node.Tag;
                    if (nodeTag != null)
                    {
                        string sKey = nodeTag.Attributes["Name"].Value.ToLower();
                        string sValue = (string)htDefaultFilters[sKey];
                        if (sValue != null)
                            node.SetNodeState(CheckState.Checked,true);
                        else
                        {
                                node.SetNodeState(CheckState.UnChecked, true);
                        }
                    }
                    else
                    {
                        node.SetNodeState(CheckState.UnChecked, true);
                    }
                }
            }
        }

        /// <summary>
        /// Two modes chosen by treeNode: with null, each child of xmlNode becomes a top-level node
        /// named by its Name, with its Check and ImageIndex applied, and recursion fills it; with a
        /// node, xmlNode's children become file-type nodes.
        /// </summary>
        private void AddTreeNode(XmlNode xmlNode, TriStateTreeNode treeNode)
        {
          
            XmlNode xmlchildNode;
            if (treeNode == null)
            {
                XmlNodeList childNodes = xmlNode.ChildNodes;
                for (int i = 0; i <= childNodes.Count - 1; i++)
                {
                    xmlchildNode = xmlNode.ChildNodes[i];
                    TriStateTreeNode tvBackupNode = new TriStateTreeNode(xmlchildNode.Attributes["Name"].Value);
                    tvwXMlTree.Nodes.Add(tvBackupNode);

                    tvBackupNode.Tag = xmlchildNode;
                    // Setting a state toggles Checked, which raises AfterCheck; detaching keeps
                    // tvw_AfterCheck and its events from firing while building.
                    DetachAfterCheckEvent();
                    if (xmlchildNode.Attributes["Check"] != null)
                    {
                        tvBackupNode.SetNodeState((CheckState)Convert.ToInt32(xmlchildNode.Attributes["Check"].Value), true);
                    }
                    else
                    {
                        tvBackupNode.SetNodeState(CheckState.UnChecked, true);
                    }
                    AttachAfterCheckEvent();

                    int icong = 0;
                    // A missing or non-numeric ImageIndex lands in the catch, which reports it and
                    // falls back to image 0, since icong is never assigned.
                    try
                    {
                        icong = Convert.ToInt32(xmlchildNode.Attributes["ImageIndex"].Value);
                        tvBackupNode.ImageIndex = icong;
                        tvBackupNode.SelectedImageIndex = icong;
                    }
                    catch (Exception ex)
                    {
                        ExceptionPublisher.Publish(ex);
                        tvBackupNode.ImageIndex = icong;
                        tvBackupNode.SelectedImageIndex = icong;
                    }

                    //Start Process Child Node
                    AddTreeNode(xmlchildNode, tvBackupNode);
                }//End For 
            }
            else//Add nodes to TreeView control
            {
                // File-type nodes are added only under elements named Category that have children;
                // any other top-level element stays without children in the tree.
                if (xmlNode.HasChildNodes && xmlNode.Name == "Category")
                {
                    XmlNodeList childNodes = xmlNode.ChildNodes;
                    for (int i = 0; i <= childNodes.Count - 1; i++)
                    {
                        xmlchildNode = xmlNode.ChildNodes[i];
                        TriStateTreeNode node = new TriStateTreeNode();
                        // Shown as "Name (Desc)", e.g. Name "log" and Desc "Log" give "log (Log)";
                        // both attributes are required.
                        node.Text = xmlchildNode.Attributes["Name"].Value
                            + " (" + xmlchildNode.Attributes["Desc"].Value + ")";
                        treeNode.Nodes.Add(node);

                        node.Tag = xmlchildNode;
                        DetachAfterCheckEvent();
                        // Lowercased to match the keys of both hashtables; the icon lookup uses
                        // the same key.
                        string sKey = xmlchildNode.Attributes["Name"].Value.ToLower();
                        if (xmlchildNode.Attributes["Check"] != null)
                        {
                            // Case No: 21093

                            // This will bypass all the data loaded from .XML and use local Hashtable
                            // Just to cater back up to Windows Backup without XML structure change
                            if (Convert.ToInt32(xmlchildNode.Attributes["Check"].Value) == (int)CheckState.Checked)
                            {
                                // An entry already checked in the XML stays checked and leaves the
                                // local set, so Reload does not add it a second time.
                                htLocalDefaultFileType.Remove(sKey);
                                // false defers the category's recompute until after the loop.
                                node.SetNodeState(CheckState.Checked, false);
                            }
                            else
                            {
                                // An unchecked entry is checked when it is a default; removing it
                                // from the local set likewise prevents a duplicate entry.
                                string sValue = (string)htDefaultFilters[sKey];
                                if (sValue != null)
                                {
                                    htLocalDefaultFileType.Remove(sValue);
                                    node.SetNodeState(CheckState.Checked, false);
                                }
                                else
                                {
                                    node.SetNodeState(CheckState.UnChecked, false);
                                }
                            }
                        }
                        else
                        {
                            node.SetNodeState(CheckState.UnChecked, false);
                        }
                        AttachAfterCheckEvent();

                        int iIcon = 0;
                        // When IconList has an icon for the extension it is appended and the node
                        // uses its new last index, else image 0.
                        Icon icon = icl.GetIcon(sKey);
                        if (icon != null)
                        {
                            imagelist1.Images.Add(icon);
                            iIcon = imagelist1.Images.Count - 1;
                        }
                        node.ImageIndex = iIcon;
                        node.SelectedImageIndex = iIcon;
                    }

                    // Make sure all children node get updated
                    DetachAfterCheckEvent();
                    // One UpdateNodeParent on any child recomputes the category from all its
                    // children, e.g. one checked and one unchecked child give Intermediate.
                    if (treeNode.Nodes.Count > 0)
                    {
                        ((TriStateTreeNode)treeNode.Nodes[0]).UpdateNodeParent();
                    }
                    AttachAfterCheckEvent();
                } //End if nodes name = cateogoy
            }// End Else
        }//End function AddTreeNode		

		/// <summary>
		/// Every call raises FileTypesChanged first. For a category, applies its new state to all
		/// children and, when checking, raises FileTypeSelected per child, then
		/// FileTypeSelectionCompleted either way. For a file type, updates it and its category and
		/// raises the two selection events only when it becomes checked.
		/// </summary>
		private void tvw_AfterCheck(object sender, TreeViewEventArgs e)
		{
            if (FileTypesChanged != null)
                FileTypesChanged(this, EventArgs.Empty);

            XmlNode xmlNode = e.Node.Tag as XmlNode;
			 
			if(xmlNode != null)
			{
				if ( string.Compare( xmlNode.Name ,"Category") == 0 ) 
				{
					// Check to see if we have to enable or disable  node propagation logic
					DetachAfterCheckEvent();
                    if (e.Node.Checked)
                        ((TriStateTreeNode)e.Node).SetNodeState(CheckState.Checked, true);
                    else
                        ((TriStateTreeNode)e.Node).SetNodeState(CheckState.UnChecked, true);

					// The category's own state is set first; the children then follow the clicked
					// value with false so the category is not recomputed per child.
					bool bChange = e.Node.Checked;
					for(int i = 0 ; i <e.Node.Nodes.Count ; i++)
					{
						//select/unselect all nodes of child.
						if (bChange)
                            ((TriStateTreeNode)e.Node.Nodes[i]).SetNodeState(CheckState.Checked, false);
						else
                            ((TriStateTreeNode)e.Node.Nodes[i]).SetNodeState(CheckState.UnChecked, false);

						if( bChange )
							FileTypeSelected(((XmlNode)e.Node.Nodes[i].Tag).Attributes["Name"].Value, e.Node.Nodes[i]);

					}

                    AttachAfterCheckEvent();
                    FileTypeSelectionCompleted(this, EventArgs.Empty);
				}
				else if ( string.Compare (xmlNode.Name , "FileType") == 0) 
				{
                    // Check to see if we have to enable or disable  node propagation
                    DetachAfterCheckEvent();
                    if (e.Node.Checked)
                        ((TriStateTreeNode)e.Node).SetNodeState(CheckState.Checked, true);
                    else
                        ((TriStateTreeNode)e.Node).SetNodeState(CheckState.UnChecked, true);
				
					if( e.Node.Checked)
					{
						FileTypeSelected(xmlNode.Attributes["Name"].Value, e.Node);
                        FileTypeSelectionCompleted(this, EventArgs.Empty);
					}

                    AttachAfterCheckEvent();
				}
			}
		}

        /// <summary>
        /// Removing a delegate that is not attached does nothing, while each Attach adds another
        /// subscription, so every Detach must be paired with one Attach or the handler would run
        /// several times per click.
        /// </summary>
        private void DetachAfterCheckEvent()
        {
            tvwXMlTree.AfterCheck -= new TreeViewEventHandler(tvw_AfterCheck);
        }

        private void AttachAfterCheckEvent()
        {
            tvwXMlTree.AfterCheck += new TreeViewEventHandler(tvw_AfterCheck);
        }

		public bool IsFileTypesChanged()
		{
            return true;
		}

		/// <summary>
		/// Overwrites _filePath with doc as UTF-16 text indented by four spaces, with namespace
		/// support off; the writer is closed even when saving throws.
		/// </summary>
		public void SaveFileTypes()
		{
            if (doc.InnerXml == null || doc.InnerXml == "")    //If doc is empty..Doc.Save wipes out the checklistconfigurator.xml
            {
                return;
            }
            XmlTextWriter writer = new XmlTextWriter(_filePath,System.Text.Encoding.Unicode); 
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;
                writer.IndentChar = ' ';
                writer.Namespaces = false;
                doc.Save(writer);
            }
            finally
            {
                writer.Close();
            }
		}

		/// <summary>
		/// Empties only the tree; doc keeps its contents, so GetFinalSelection and SaveFileTypes
		/// still reflect the last load.
		/// </summary>
		public void ClearFileTypes()
		{
			tvwXMlTree.Nodes.Clear();
		}


        // To add aditional file type in the other file type category
		public void AddFileType(string fileType, string application, bool Selected)
		{
			// Leading dots are removed, so ".txt" and "..txt" both become "txt"; the case is kept.
			fileType = fileType.TrimStart(new Char [] {'.'}); // Make sure no '.' gets into the XML

			// Check whether the file type is already present
			if(IsAlreadyPresent(fileType))
			{
				// Duplicates are found ignoring case across all categories of doc.
				throw new ArgumentException("FileType already present");
			}

			int iLastIndex = tvwXMlTree.Nodes.Count - 1;
			// With no top-level nodes, or a last node that is not the Category with CategoryID
			// "7", the call returns without adding anything or raising events.
			if (iLastIndex > -1 )
			{
                TriStateTreeNode node = (TriStateTreeNode)tvwXMlTree.Nodes[iLastIndex];

				XmlNode xmlNode = node.Tag as XmlNode;
				if (xmlNode != null && string.Compare(xmlNode.Name,"Category") == 0 && xmlNode.Attributes["CategoryID"].Value == "7")
				{
					// Create a new nodenow
					XmlElement xmlSelected = doc.CreateElement("FileType");

					XmlAttribute xmlName = doc.CreateAttribute("Name");
					xmlName.Value = fileType;

					XmlAttribute xmlDesc = doc.CreateAttribute("Desc");
					xmlDesc.Value = string.Empty;

					XmlAttribute xmlLoc = doc.CreateAttribute("loc-attr");
					xmlLoc.Value = xmlName  + ",Desc";

					// New entries are written checked, matching the state applied below.
					XmlAttribute xmlCheck = doc.CreateAttribute("Check");
					xmlCheck.Value = ((int)CheckState.Checked).ToString();

					// Append attributes to individual node
					xmlSelected.Attributes.Append(xmlName);
					xmlSelected.Attributes.Append(xmlDesc);
					xmlSelected.Attributes.Append(xmlLoc);
					xmlSelected.Attributes.Append(xmlCheck);

					// Add an extension
					xmlNode.AppendChild(xmlSelected);

					// Create new treenode
                    TriStateTreeNode newNode = new TriStateTreeNode(xmlName.Value + " (" + xmlDesc.Value + ")");
					string key = string.Empty;
					key = fileType;

					// Identify the index for the nodeimage
					int iIcon = 0;
					Icon icon = icl.GetIcon(key);
					if (icon != null)
					{
						imagelist1.Images.Add(icon);
				        iIcon = imagelist1.Images.Count - 1;
					}
					newNode.ImageIndex = iIcon;
					newNode.SelectedImageIndex = iIcon;
					// The tag links the node to its element, so SetNodeState writes the Check
					// value into doc.
					newNode.Tag = xmlSelected;
					
					node.Nodes.Add(newNode);

					// Check
					DetachAfterCheckEvent();
                    // true recomputes the category from its children after the addition.
                    newNode.SetNodeState(CheckState.Checked, true);
					FileTypeSelected(((XmlNode)xmlSelected.Attributes["Name"]).Value, newNode);
					
					// Fire an event
					AttachAfterCheckEvent();
					FileTypeSelectionCompleted (this , EventArgs.Empty);

                    // Notify
                    if (FileTypesChanged != null)
                        FileTypesChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Walks each child of the root and each of its children, comparing Name ignoring case;
		/// e.g. "TXT" matches an existing "txt". Requires a root with at least one child and Name
		/// on every grandchild.
		/// </summary>
		private bool IsAlreadyPresent(string strExtension)
		{
			XmlNode rootChildNode =  doc.FirstChild.NextSibling.FirstChild;
			XmlNodeList childNodes;

			do
			{
				childNodes = rootChildNode.ChildNodes;

				for ( int i = 0 ; i < childNodes.Count ; i++)
				{
					XmlNode node = childNodes[i];

					if ( string.Compare ( node.Attributes["Name"].Value, strExtension , true) == 0)
					{
						return true;
					}
				}
				rootChildNode = rootChildNode.NextSibling;
			}
			while(rootChildNode != null);
			return false;
		}

		/// <summary>
		/// Returns the checked file-type names as recorded in doc.
		/// </summary>
		public string[] GetFinalSelection()
		{
			return GetCheckedNodes();
		}
		#endregion


        private void FileTypeSelection_Load(object sender, System.EventArgs e)
        {
        
        }

        #region IDisposable Members

        /// <summary>
        /// Runs when the control is disposed through an IDisposable reference, since the class
        /// re-implements the interface; it clears, disposes and nulls the three image lists, after
        /// which Reload and AddFileType cannot run.
        /// </summary>
        void IDisposable.Dispose()
        {
            imagelist1.Images.Clear();
            imagelist1.Dispose();
            imagelist1 = null;
            imageList2.Images.Clear();
            imageList2.Dispose();
            imageList2 = null;
            imlBackup.Images.Clear();
            imlBackup.Dispose();
            imlBackup = null;
            
        }

        #endregion
    }

    /// <summary>
    /// Tree node with a three-valued CheckState next to the boolean Checked; the partial state is
    /// drawn by setting the item's state image directly with TVM_SETITEM.
    /// </summary>
    internal class TriStateTreeNode : TreeNode
    {
        /// <summary>
        /// Read by UpdateNodeParent; Checked alone cannot tell partial from checked, as both set it
        /// true.
        /// </summary>
        private CheckState _state;

        public TriStateTreeNode() { Intialize(); }
        public TriStateTreeNode(string text) : base(text) { Intialize(); }
        public TriStateTreeNode(string text, TriStateTreeNode[] childrens) : base(text, childrens) { Intialize(); }
        public TriStateTreeNode(string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex) { Intialize(); }

        /// <summary>
        /// Every constructor starts the node unchecked in state only; the image is not set until
        /// SetNodeState.
        /// </summary>
        private void Intialize()
        {
            _state = CheckState.UnChecked;
        }


        public TriStateTreeNode(string text, int imageIndex, int selectedImageIndex, TriStateTreeNode[] children)
            : base(text, imageIndex, selectedImageIndex, children) { Intialize(); }


        public CheckState NodeState
        {
            get { return _state; }
            set { _state = value; }
        }

        #region PInvoke

        /// <summary>
        /// Overload passing a TVITEM by reference, as TVM_SETITEM expects a pointer to the item
        /// structure.
        /// </summary>
        [DllImport("User32", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, uint wParam, ref TVITEM lParam);

        #endregion


        /// <summary>
        /// Sets Checked (true for Checked and Intermediate), sends TVM_SETITEM with state image 2,
        /// 3 or 1, writes the integer state into the tagged element's Check attribute, stores
        /// NodeState and, with IsInvalidate, recomputes the parent, which recurses upward. The node
        /// must be in a TreeView, and setting Checked raises AfterCheck, so callers detach the
        /// handler first.
        /// </summary>
        public void SetNodeState(CheckState checkState, bool IsInvalidate)
        {
            if (checkState == CheckState.Intermediate)
            {
                base.Checked = true;
                TVITEM tv_item = GetTVItem(base.Handle, 3);
                SendMessage(this.TreeView.Handle, FileTypeSelection.TVM_SETITEM, 0, ref tv_item);
            }

            if (checkState == CheckState.Checked)
            {
                base.Checked = true;
                TVITEM tv_item = GetTVItem(base.Handle, 2);
                SendMessage(this.TreeView.Handle, FileTypeSelection.TVM_SETITEM, 0, ref tv_item);
            }

            if (checkState == CheckState.UnChecked)
            {
                base.Checked = false;
                TVITEM tv_item = GetTVItem(base.Handle, 1);
                SendMessage(this.TreeView.Handle, FileTypeSelection.TVM_SETITEM, 0, ref tv_item);
            }


            // If it has a XML node save it
            XmlNode tagNode = base.Tag as XmlNode;
            if (tagNode != null)
                tagNode.Attributes["Check"].Value = ((int)checkState).ToString();

            NodeState = checkState;

            if (IsInvalidate)
                UpdateNodeParent();
        }

        /// <summary>
        /// Derives the parent's state from all siblings, this node included, and applies it with
        /// recompute, so changes reach the root; a node without a parent does nothing. Example:
        /// Checked, Checked gives Checked; Checked then UnChecked gives Intermediate; any
        /// Intermediate gives Intermediate.
        /// </summary>
        public void UpdateNodeParent()
        {
            if (this.Parent != null)
            {
                CheckState newState = CheckState.UnChecked;
                int iChildChecked = 0;
                int iChildUnChecked = 0;
                int iChildTriState = 0;

                // Evaluate child states
                foreach (TriStateTreeNode childNode in this.Parent.Nodes)
                {
                    if (childNode.NodeState == CheckState.UnChecked)
                    {
                        iChildUnChecked += 1;
                        if (iChildChecked > 0)
                        {
                            newState = CheckState.Intermediate;
                            break;
                        }
                    }

                    if (childNode.NodeState == CheckState.Intermediate)
                    {
                        iChildTriState += 1;
                        break;
                    }

                    if (childNode.NodeState == CheckState.Checked)
                    {
                        iChildChecked += 1;
                        if (iChildUnChecked > 0)
                        {
                            newState = CheckState.Intermediate;
                            break;
                        }
                    }
                }

                if (iChildTriState > 0)
                    newState = CheckState.Intermediate;

                if (iChildChecked == this.Parent.Nodes.Count)
                    newState = CheckState.Checked;

                if (iChildUnChecked == this.Parent.Nodes.Count)
                    newState = CheckState.UnChecked;

                ((TriStateTreeNode)this.Parent).SetNodeState(newState, true);
            }
        }

        /// <summary>
        /// Builds a TVITEM that changes only the state image: mask HANDLE|STATE, state = index
        /// &lt;&lt; 12 under mask 0xF000, so index 2 gives 0x2000; all other fields are zero.
        /// </summary>
        private TVITEM GetTVItem(IntPtr hwndNode, int iImageIndex)
        {
            TVITEM tvi = new TVITEM();
            tvi.mask = FileTypeSelection.TVIF_HANDLE | FileTypeSelection.TVIF_STATE;
            tvi.state = (uint)iImageIndex; // 2 Point to checkImages stock // 1 Point to the 'unchecked' image
            tvi.state <<= 12;
            tvi.stateMask = FileTypeSelection.TVIS_STATEIMAGEMASK;
            tvi.hItem = hwndNode;
            tvi.pszText = (IntPtr)0;
            tvi.cchTextMax = 0;
            tvi.iImage = 0;
            tvi.iSelectedImage = 0;
            tvi.cChildren = 0;
            tvi.lParam = (IntPtr)0;
            return tvi;
        }
    }
}
