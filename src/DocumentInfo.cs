/*
 * Builds a tree of document, folder and fast-view entries identified by task codes of the form
 * topic#task#version#name, which the static Parse method splits to choose a DocType. Entries are
 * filled either from a task code in the constructor or from a service Field array in Update, after
 * which an optional callback can add more detail. UpdateItemAndFastViewInfo groups attached files
 * by version: the newest version fills this entry, and each older version becomes a child entry.
 * Each version also gets a fast-view group folder that holds its extra files. Children are kept
 * ordered by AddSubItem, with folders first and then items, each sorted by display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using beldeVan.PSTeamSecureService;


namespace beldeVan
{
  #region Document Info

  public class DocumentInfo
  {
    #region Members
    /// <summary>
    /// Suffix that marks a task code as a version's fast-view group; Parse checks for it with
    /// EndsWith and GetFullTaskCode appends it.
    /// </summary>
    public const string TAG_FAST_VIEW_LIST_NAME = "..";

    /// <summary>
    /// Lazily read from Messages.Fast_Views on first use and cached in the static field; while the
    /// cache is empty it is read again on each call.
    /// </summary>
    public static string FAST_VIEWS_GROUP_NAME
    {
      get
      {
        if (string.IsNullOrEmpty(_sFAST_VIEWS_GROUP_NAME))
        {
          _sFAST_VIEWS_GROUP_NAME = Messages.Fast_Views;
        }
        return _sFAST_VIEWS_GROUP_NAME;
      }
    }
    protected static String _sFAST_VIEWS_GROUP_NAME = string.Empty;


    /// <summary>
    /// Stays null until a child is added or the list is requested, so HasEmptySubItems can tell
    /// "never created" apart from an empty list.
    /// </summary>
    protected List<DocumentInfo> _subItems;

    protected string _name = string.Empty;

    public String Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name = value;
      }
    }

    /// <summary>
    /// Creates the list on first access, so reading this property makes HasEmptySubItems return
    /// false from then on.
    /// </summary>
    public List<DocumentInfo> SubItems
    {
      get
      {
        if (_subItems == null)
        {
          _subItems = new List<DocumentInfo>();
        }
        return _subItems;
      }
    }

    /// <summary>
    /// True only while no child list exists; an empty list that has been created still returns
    /// false.
    /// </summary>
    public bool HasEmptySubItems
    {
      get
      {
        return _subItems == null;
      }
    }

    /// <summary>
    /// Values combine as bit flags: shortcut kinds add 4 to the base kind, FAST_VIEW (9) includes
    /// the DOCUMENT bit, and FAST_VIEW_FOLDER (10) includes the FOLDER bit.
    /// </summary>
    public enum DocType
    {
      UNKNOWN = 0,
      DOCUMENT = 1,
      FOLDER = 2,
      SHORTCUT = 4,
      DOCUMENT_SHORTCUT = 5,
      FOLDER_SHORTCUT = 6,
      FAST_VIEW = 9,
      FAST_VIEW_FOLDER = 10,
      ALL = 16,
    }

    protected DocType _eType;

    public bool IsFolder
    {
      get
      {
        // Because FAST_VIEW_FOLDER and FOLDER_SHORTCUT carry the FOLDER bit, both count as
        // folders, and so does ALL.
        return ((_eType & DocType.FOLDER) == DocType.FOLDER || (_eType & DocType.ALL) == DocType.ALL);
      }
    }

    public bool IsShortcut
    {
      get
      {
        return ((_eType & DocType.SHORTCUT) == DocType.SHORTCUT);
      }
    }

    public bool IsFastView
    {
      get
      {
        // Checking the flags first means a FAST_VIEW or FAST_VIEW_FOLDER entry counts even when
        // its version info has IsFastView false.
        return ((_eType & DocType.FAST_VIEW_FOLDER) == DocType.FAST_VIEW_FOLDER || (_eType & DocType.FAST_VIEW) == DocType.FAST_VIEW || _versionInfo.IsFastView);
      }
    }

    public DocType DocumentType
    {
      get
      {
        return _eType;
      }
      set
      {
        _eType = value;
      }
    }

    public enum DocumentStatus : byte
    {
      UNCHANGED = 0,
      CHECKED_OUT = 1,
      CHECKED_IN = 2,
      TEMPLATE = 3,
    }

    protected DocumentStatus _docStatus;

    public bool IsCheckedOut
    {
      get
      {
        return (_docStatus == DocumentStatus.CHECKED_OUT);
      }
    }

    public bool IsRoot
    {
      get
      {
        // Requires a folder whose code ends in "#0", the number Update appends to codes that have
        // no '#'.
        return !string.IsNullOrEmpty(_taskCode) && _taskCode.EndsWith("#0") && IsFolder;
      }
    }

    protected string _taskCode = string.Empty;

    public string TaskCode
    {
      get
      {
        return _taskCode;
      }
      set
      {
        _taskCode = value;
      }
    }

    public string DisplayName
    {
      get
      {
        // The DOCUMENT bit is also set in DOCUMENT_SHORTCUT and FAST_VIEW, so those show the
        // version's name once a file name is known.
        if ((_eType & DocType.DOCUMENT) == DocType.DOCUMENT && !string.IsNullOrEmpty(_versionInfo.FileName))
        {
          return _versionInfo.DisplayName;
        }
        else
        {
          return _name;
        }
      }
    }

    public string ToolTip
    {
      get
      {
        if ((_eType & DocType.DOCUMENT) == DocType.DOCUMENT)
        {
          // Documents show the full code in brackets on the first line, followed by the version's
          // tooltip text.
          return (String.Format("[{0}]\n", GetFullTaskCode()) + _versionInfo.ToolTipInfo);
        }
        else
        {
          return String.Format("[{0}]", GetFullTaskCode());
        }
      }
    }

    protected VersionInfo _versionInfo = new VersionInfo();

    public VersionInfo VersionInfo
    {
      get
      {
        return _versionInfo;
      }
      set
      {
        _versionInfo = value;
      }
    }

    protected ReplyData _taskData = new ReplyData();

    public ReplyData TaskData
    {
      get
      {
        return _taskData;
      }
    }
    #endregion Members

    #region Constructors
    public DocumentInfo()
    {
    }
    public DocumentInfo(bool a_hasSubItems)
    {
      if (a_hasSubItems)
      {
        this._subItems = new List<DocumentInfo>();
      }
    }
    /// <summary>
    /// Example: "Topic#12#3" parses as DOCUMENT; the stored code becomes "Topic#12" and the version
    /// number 3 moves to FileVersion.
    /// </summary>
    public DocumentInfo(string a_taskCode)
    {
      _taskCode = a_taskCode;
      string topic = String.Empty;
      int taskId = 0;
      int ver = 0;
      string fileName = String.Empty;

      _eType = DocumentInfo.Parse(_taskCode, out topic, out taskId, out ver, out fileName);
      // Version and file name are stripped here, so GetFullTaskCode rebuilds them from the version
      // info.
      _taskCode = String.Format("{0}#{1}", topic, taskId);
      _versionInfo.FileVersion = ver;
      _versionInfo.FileName = fileName;

      if (_eType == DocType.FAST_VIEW_FOLDER || _eType == DocType.FAST_VIEW)
      {
        _versionInfo.IsFastView = true;
      }
      else
      {
        _versionInfo.IsFastView = false;
      }
    }

    /// <summary>
    /// Fills the entry from service fields and then runs the optional callback, as Update does.
    /// </summary>
    public DocumentInfo(Field[] a_properties, DocumentInfoDelegate a_delegate, object a_delegateData)
    {
      Update(a_properties, a_delegate, a_delegateData);
    }
    #endregion Constructors

    #region Update

    /// <summary>
    /// Properties are matched by lower-cased name, and later fields override earlier ones. A code
    /// field forces the type to FOLDER, so a documenttype field only takes effect if it comes after
    /// the code. Fields with a null value are skipped. If the array is null, nothing changes and
    /// the callback is not run.
    /// </summary>
    public void Update(Field[] a_properties, DocumentInfoDelegate a_delegate, object a_delegateData)
    {
      if (a_properties != null)
      {

        for (int i = 0; i < a_properties.Length; i++)
        {
          if (a_properties[i].Val != null)
          {
            if (a_properties[i].Name.ToLower() == "topicname" || a_properties[i].Name.ToLower() == "title" || a_properties[i].Name.ToLower() == "name")
            {
              Name = (string)a_properties[i].Val;
            }
            else if (a_properties[i].Name.ToLower() == "taskcode" || a_properties[i].Name.ToLower() == "topiccode" || a_properties[i].Name.ToLower() == "code")
            {
              _taskCode = (string)a_properties[i].Val;


              // A code with no '#' gets "#0", which makes IsRoot true once the type is FOLDER.
              if (!String.IsNullOrEmpty(_taskCode) && !_taskCode.Contains("#") )
              {
                _taskCode += "#0"; // fake number for root folder
              }
              DocumentType = DocType.FOLDER;
            }
            else if (a_properties[i].Name.ToLower() == "documenttype")
            {
              if (a_properties[i].Val.GetType() == typeof(Byte))
              {

                Byte eDocType = (Byte)a_properties[i].Val;
                // The byte is cast straight to DocType with no range check.
                DocumentType = (DocType)eDocType;
              }
              else if (a_properties[i].Val.GetType() == typeof(PSTeamSecureService.DocumentType))
              {
                PSTeamSecureService.DocumentType eDocType = (PSTeamSecureService.DocumentType)a_properties[i].Val;
                // Any service type other than DOCUMENT leaves the current type unchanged.
                if (eDocType == PSTeamSecureService.DocumentType.DOCUMENT)
                {
                  DocumentType = DocType.DOCUMENT;
                }
              }
            }
            else if (a_properties[i].Name.ToLower() == "documentstatus")
            {
              if (a_properties[i].Val.GetType() == typeof(Byte))
              {
                Byte docStatus = (Byte)a_properties[i].Val;
                // The byte goes through its decimal string form, so 1 becomes CHECKED_OUT.
                _docStatus = (DocumentStatus)Enum.Parse(typeof(DocumentStatus), docStatus.ToString());
              }
            }
            else if (a_properties[i].Name.ToLower() == "documentstartdate")
            {
              if (a_properties[i].Val.GetType() == typeof(DateTime))
              {
                // Dates are stored in local time; strings that fail to parse leave the previous
                // value in place.
                _versionInfo.CheckOutInfo.When = ((DateTime)a_properties[i].Val).ToLocalTime();
              }
              else if (a_properties[i].Val.GetType() == typeof(String))
              {
                DateTime docDate;
                if (DateTime.TryParse(a_properties[i].Val.ToString(), out docDate))
                {
                  _versionInfo.CheckOutInfo.When = docDate.ToLocalTime();
                }
              }
            }
            else if (a_properties[i].Name.ToLower() == "documentduedate")
            {
              if (a_properties[i].Val.GetType() == typeof(DateTime))
              {
                _versionInfo.CheckOutInfo.Till = ((DateTime)a_properties[i].Val).ToLocalTime();
              }
              else if (a_properties[i].Val.GetType() == typeof(String))
              {
                DateTime docDueDate;
                if (DateTime.TryParse(a_properties[i].Val.ToString(), out docDueDate))
                {
                  _versionInfo.CheckOutInfo.Till = docDueDate.ToLocalTime();
                }
              }
            }
            else if (a_properties[i].Name.ToLower() == "assignees")
            {
              // An array and a single string fill different members of the task data.
              if (a_properties[i].Val.GetType() == typeof(string[]))
              {
                _taskData.AssigneesList = (string[])a_properties[i].Val;
              }
              else if (a_properties[i].Val.GetType() == typeof(String))
              {
                _taskData.Assignees = (String)a_properties[i].Val;
              }
            }
          }
        }
        DoUpdateDetailed(a_delegate, a_delegateData);
      }
    }

    /// <summary>
    /// Runs the callback with the caller's data and this entry; its bool result is ignored.
    /// </summary>
    public void DoUpdateDetailed(DocumentInfoDelegate a_delegate, object a_delegateData)
    {
      if (a_delegate != null)
      {
        a_delegate(a_delegateData, this);
      }
    }
    #endregion Update

    #region Version DocumentInfo
    
    /// <summary>
    /// Returns true whenever the merged file array is not empty, even when no entry was built
    /// because every version is 0 or below. Returns false when the main argument is null or not an
    /// AttachmentFile array, even if fast-view files were given.
    /// </summary>
    public bool UpdateItemAndFastViewInfo(object a_attachedFiles, object a_attachedFVFiles)
    {
      if (a_attachedFiles != null && a_attachedFiles.GetType() == typeof(AttachmentFile[]))
      {
        AttachmentFile[] attachedFiles = new AttachmentFile[] { };
        // Fast-view files are appended after the main files; they are only merged when that array
        // is not empty.
        if (a_attachedFVFiles != null && a_attachedFVFiles.GetType() == typeof(AttachmentFile[]) && ((AttachmentFile[])a_attachedFVFiles).Length > 0)
        {
          AttachmentFile[] xMainFiles = (AttachmentFile[])a_attachedFiles;
          AttachmentFile[] xFVFiles = (AttachmentFile[])a_attachedFVFiles;
          attachedFiles = new AttachmentFile[xMainFiles.Length + xFVFiles.Length];
          xMainFiles.CopyTo(attachedFiles, 0);
          xFVFiles.CopyTo(attachedFiles, xMainFiles.Length);
        }
        else
        {
          
          attachedFiles = (AttachmentFile[])a_attachedFiles;
        }

        Dictionary<int, List<AttachmentFile>> versions = new Dictionary<int, List<AttachmentFile>>();
        
        if (attachedFiles != null && attachedFiles.Length > 0)
        {
          // Add attached files
          int lastVersion = -1;
          for (int i = 0; i < attachedFiles.Length; i++)
          {
            List<AttachmentFile> attachedFileList;

            versions.TryGetValue(attachedFiles[i].Version, out attachedFileList);

            if (attachedFileList == null)
            {
              attachedFileList = new List<AttachmentFile>();
              versions[attachedFiles[i].Version] = attachedFileList;
            }
            // Main files go to the front and fast views to the back, so index 0 is a main file
            // whenever the version has one. That first file becomes the entry's own file in
            // UpdateAndAddFastViews.
            if (!attachedFiles[i].IsFastView)
            {
              attachedFileList.Insert(0, attachedFiles[i]);
            }
            else
            {
              attachedFileList.Add(attachedFiles[i]);
            }

            if (lastVersion < attachedFiles[i].Version)
            {
              lastVersion = attachedFiles[i].Version;
            }
          }

          // Example: files for versions 1 and 3 make this entry version 3 and add one child for
          // version 1. Missing version 2 and any version 0 files get no entry.
          if (lastVersion > 0)
          {
            List<AttachmentFile> attachedFileList;

            versions.TryGetValue(lastVersion, out attachedFileList);

            // The newest version's list always holds at least one file, so this call creates the
            // child list before the loop adds to it.
            UpdateAndAddFastViews(attachedFileList);

            for (int i = lastVersion-1; i > 0; i--)
            {
              attachedFileList = null;
              versions.TryGetValue(i, out attachedFileList);

              if (attachedFileList != null)
              {
                // TaskCode holds topic#task here, so appending i gives a code that the constructor
                // parses as a DOCUMENT with version i.
                DocumentInfo verInfo = new DocumentInfo(String.Format("{0}#{1}", TaskCode, i));
                verInfo.UpdateAndAddFastViews(attachedFileList);
                // Older versions are appended in descending order rather than inserted through
                // AddSubItem's sorted placement.
                _subItems.Add(verInfo);
              }
            }
          }

          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// The first file describes this entry, and every later file becomes a FAST_VIEW child of a new
    /// group folder. The group is added even when the list holds only one file, in which case it
    /// stays empty.
    /// </summary>
    protected void UpdateAndAddFastViews(List<AttachmentFile> a_list)
    {
      if (a_list != null && a_list.Count > 0)
      {
        _name = a_list[0].FileName;
        _versionInfo.FileName = a_list[0].FileName;
        _versionInfo.FileAuthor = a_list[0].Author;
        _versionInfo.FileSize = a_list[0].Size;
        _versionInfo.FileDate = a_list[0].Date;
        _versionInfo.FileVersion = a_list[0].Version;
        _versionInfo.IsFastView = a_list[0].IsFastView;

        DocumentInfo fastViewGroup = new DocumentInfo(true);
        fastViewGroup.Name = FAST_VIEWS_GROUP_NAME;
        fastViewGroup.DocumentType = DocType.FAST_VIEW_FOLDER;
        fastViewGroup.TaskCode = _taskCode;
        // The group gets this entry's version info, so its full code is built from the same
        // version number as its parent.
        fastViewGroup._versionInfo = _versionInfo;

        AddSubItem(fastViewGroup);

        if (a_list.Count > 1)
        {
          for (int i = 1; i < a_list.Count; i++)
          {
            DocumentInfo fastViewAtt = new DocumentInfo();
            fastViewAtt.DocumentType = DocType.FAST_VIEW;
            fastViewAtt.TaskCode = _taskCode;

            fastViewAtt.Name = a_list[i].FileName;
            fastViewAtt.VersionInfo.FileName = a_list[i].FileName;
            fastViewAtt.VersionInfo.FileAuthor = a_list[i].Author;
            fastViewAtt.VersionInfo.FileSize = a_list[i].Size;
            fastViewAtt.VersionInfo.FileDate = a_list[i].Date;
            fastViewAtt.VersionInfo.FileVersion = a_list[i].Version;
            fastViewAtt.VersionInfo.IsFastView = a_list[i].IsFastView;
         
            fastViewGroup.AddSubItem(fastViewAtt);
          }
        }
      }
    }
    /// <summary>
    /// Ordered insertion: folders come before non-folders, and each group is sorted by DisplayName
    /// using String.Compare. A new entry goes before the first entry in its group with a greater
    /// name, so equal names keep their arrival order. For example, adding folder "B" to [folder
    /// "A", doc "C"] places it at index 1.
    /// </summary>
    public void AddSubItem(DocumentInfo a_subItem)
    {
      if (a_subItem != null)
      {
        if (_subItems == null)
        {
          _subItems = new List<DocumentInfo>();
        }

        int pos = -1;
 
        for (int i = 0; i < _subItems.Count; i++)
        {
          if (a_subItem.IsFolder)
          {
            if (_subItems[i].IsFolder)
            {
                  if (String.Compare(a_subItem.DisplayName,_subItems[i].DisplayName) < 0)
                  {
                      pos = i;
                      break;
                  }
            }
            else
            {
              // A folder goes in front of the first non-folder once no folder with a greater name
              // comes before it.
              pos = i;
              break;
            }
          }
          else if(!_subItems[i].IsFolder)
          {
                if (String.Compare(a_subItem.DisplayName, _subItems[i].DisplayName) < 0)
                {
                    pos = i;
                    break;
                }
          }
        }

        if(pos >-1)
        {
          _subItems.Insert(pos, a_subItem);
        }
        else
        {
          // Reached when no later position matched, such as a non-folder larger than every
          // existing item, or an empty list.
          _subItems.Add(a_subItem);
        }
        
      }
    }

    public void ClearSubItems()
    {
      if (_subItems != null)
      {
        _subItems.Clear();
        // Setting the list back to null makes HasEmptySubItems true again.
        _subItems = null;
      }
    }

    #endregion Version DocumentInfo

    #region Utils

    /// <summary>
    /// Splits on '#'. "Topic" and "Topic#x" give FOLDER, "Topic#0" gives FOLDER, "#0" gives ALL,
    /// and "Topic#7" gives DOCUMENT. With a third part, a numeric version gives DOCUMENT, a
    /// trailing ".." gives FAST_VIEW_FOLDER, and a fourth part gives FAST_VIEW. A non-numeric
    /// version without a marker or fourth part stays UNKNOWN. Null or empty input gives UNKNOWN
    /// with version -1.
    /// </summary>
    public static DocType Parse(string a_id, out string a_topicName, out int a_taskID, out int a_ver, out string a_fvName)
    {
      DocType type = DocType.UNKNOWN;
      a_topicName = string.Empty;
      a_taskID = 0;
      a_ver = -1;
      a_fvName = string.Empty;
      if (!string.IsNullOrEmpty(a_id))
      {
        string[] splitted = a_id.Split('#');
        if (splitted.Length > 1)
        {
          a_topicName = splitted[0];
          if (Int32.TryParse(splitted[1], out a_taskID))
          {
            if (splitted.Length > 2)
            {
              if (!Int32.TryParse(splitted[2], out a_ver))
              {
                a_ver = -1;
              }
              else
              {
                type = DocType.DOCUMENT;
              }

              if (a_id.EndsWith(TAG_FAST_VIEW_LIST_NAME))
              {
                type = DocType.FAST_VIEW_FOLDER;
              }
              else if(splitted.Length > 3)
              {
                type = DocType.FAST_VIEW;

                a_fvName = splitted[3];
                // Extra parts are joined back with '#', so "T#5#2#a#b" yields the name "a#b".
                for (int i = 4; i < splitted.Length; i++ )
                {
                  a_fvName += "#" + splitted[i];
                }
              }
            }
            else
            {
              if (a_taskID == 0)
              {
                type = (String.IsNullOrEmpty(a_topicName)) ? DocType.ALL : DocType.FOLDER;
              }
              else
              {
                type = DocType.DOCUMENT;
              }
            }
          }
          else
          {
            type = DocType.FOLDER;
          }
        }
        else
        {
          a_topicName = a_id;
          type = DocType.FOLDER;
        }
      }
      return type;
    }

    /// <summary>
    /// Parses only for the type and topic; the other parsed parts are discarded.
    /// </summary>
    public static DocType GetType(string a_taskCode, out string a_topicName)
    {
      a_topicName = string.Empty;
      int taskId = 0;
      int ver = -1;
      string fvName = string.Empty;

      return Parse(a_taskCode, out a_topicName, out taskId, out ver, out fvName);
    }
    
    public static DocType GetType(string a_taskCode)
    {
      string topic = string.Empty;
      return GetType(a_taskCode, out topic);
    }

    public string GetFullTaskCode()
    {
      // Clearing the shortcut bit lets shortcuts build the same code as their targets. ALL and any
      // unlisted value give an empty string.
      switch (_eType & ~DocType.SHORTCUT)
      {
        case DocType.UNKNOWN:
          return string.Empty;
        case DocType.FOLDER:
          return _taskCode;
        case DocType.DOCUMENT:
          // A version of 0 or below leaves out the version part, so a document built from
          // "Topic#7" keeps the code "Topic#7".
          if (_versionInfo.FileVersion > 0)
          {
            return String.Format("{0}#{1}", _taskCode, _versionInfo.FileVersion);
          }
          else
          {
            return _taskCode;
          }
        case DocType.FAST_VIEW_FOLDER:
          return String.Format("{0}#{1}#{2}", _taskCode, _versionInfo.FileVersion, TAG_FAST_VIEW_LIST_NAME);
        case DocType.FAST_VIEW:
          return String.Format("{0}#{1}#{2}", _taskCode, _versionInfo.FileVersion, _versionInfo.FileName);
        default:
          return string.Empty;
      }
    }
    #endregion Utils

    /// <summary>
    /// Callback that Update and DoUpdateDetailed run with the caller's data and the entry being
    /// filled.
    /// </summary>
    public delegate bool DocumentInfoDelegate(object a_delegateData, DocumentInfo a_info);
  }
	#endregion Document Info
}
