/*
 * Holds metadata about one stored file version, including who, if anyone, has it checked out, and
 * turns that into display text. VersionInfo creates its own CheckOutInfo and exposes it read-only,
 * so callers change check-out state through that object's setters rather than replacing it.
 * ToolTipInfo picks one of three message templates: fast view first, then checked out, then
 * checked in. DisplayName appends the version number in brackets except in fast view.
 */
using System;

namespace beldeVan
{
  public class CheckOutInfo
  {
    #region Public members

    public string Whom { get { return _whom; } set { _whom = value; } }
    public DateTime When { get { return _when; } set { _when = value; } }
    public DateTime Till { get { return _till; } set { _till = value; } }
    public Boolean IsCheckedOut
    {
      get
      {
        // Counts as checked out only when all three values differ from their defaults; for
        // example, Whom "x" with When set but Till left at MaxValue gives false.
        return _when != DateTime.MinValue && _till != DateTime.MaxValue && !string.IsNullOrEmpty(_whom);
      }
    }

    #endregion

    #region Protected members
    protected string _whom = String.Empty;
    protected DateTime _when = DateTime.MinValue;
    protected DateTime _till = DateTime.MaxValue;

    #endregion //Protected members
  }

  public class VersionInfo
  {
    #region Ctors

    public VersionInfo() { }

    public VersionInfo(string a_Name, string a_Author, long a_Size, int a_Version, DateTime a_Date)
    {
      _fileName = a_Name;
      _fileAuthor = a_Author;
      _fileSize = a_Size;
      _fileVersion = a_Version;
      _fileDate = a_Date;
    }

    #endregion

    #region Protected members
    protected long _fileSize;
    protected Boolean _isFastView;
    protected string _fileName = String.Empty;
    protected string _fileAuthor = String.Empty;
    /// <summary>
    /// -1 is the value when the version was never set, and DisplayName would then show "[-1]".
    /// </summary>
    protected int _fileVersion = -1;
    protected DateTime _fileDate = DateTime.MinValue;
    protected CheckOutInfo _checkOutInfo = new CheckOutInfo();

    #endregion

    #region Public members

    public string FileName { get { return _fileName; } set { _fileName = value; } }
    public string FileAuthor { get { return _fileAuthor; } set { _fileAuthor = value; } }
    public long	FileSize { get { return _fileSize; } set { _fileSize = value; } }
    public int FileVersion { get { return _fileVersion; } set { _fileVersion = value; } }
    public DateTime FileDate { get { return _fileDate; } set { _fileDate = value; } }
    public CheckOutInfo CheckOutInfo { get { return _checkOutInfo; } }
    public Boolean IsFastView { get { return _isFastView; } set { _isFastView = value; } }

    public string ToolTipInfo
    {
      get 
      { 
        string result = String.Empty;

        // Fast view is tested first, so a fast-view entry that is also checked out still gets the
        // fast-view tooltip.
        if (IsFastView)
          result = String.Format(Messages.Toltip_Fast_View_Was_Added, _fileAuthor, _fileDate, Utils.SizeInfo(_fileSize));
        else
          if (_checkOutInfo.IsCheckedOut)
            result = String.Format(Messages.Tooltip_Checked_Out_By, _checkOutInfo.Whom, _checkOutInfo.When, _checkOutInfo.Till, _fileAuthor, _fileDate, Utils.SizeInfo(_fileSize));
          else
            result = String.Format(Messages.Tooltip_Checked_In_By, _fileAuthor, _fileDate, Utils.SizeInfo(_fileSize));

        return result;
      }
    }

    public string DisplayName
    {
      get
      {
        if (!IsFastView)
          return string.Format("{0} [{1}]", this.FileName, this.FileVersion);
        else
          return this.FileName;
      }
    }

    #endregion public members
  }
}
