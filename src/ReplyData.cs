/*
 * Holds the text of a reply and its assignees, with the assignees stored as one space-separated
 * string. AssigneesList converts between that string and an array, and Clone copies both fields
 * into a new object.
 */
using System;
using System.Linq;
using System.Text;

namespace beldeVan
{
    /// <summary>
    /// Clone shares the two string references, which is enough because strings cannot change.
    /// </summary>
    public class ReplyData : ICloneable
    {
        #region ICloneable Members

        /// <summary>Clone implementation</summary>
        public object Clone()
        {
            // create a new object and copy all fields
            // return the new object
            return new ReplyData 
            {
                _assignees      = _assignees,
                _replyText      = _replyText
            };
        }
        #endregion

        

        #region Properties
        public String ReplyText
        {
            get
            {
                return _replyText;
            }
            set
            {
                _replyText = value;
            }
        }

        public String Assignees
        {
            get
            {
                return _assignees;
            }
            set
            {
                _assignees = value;
            }
        }

        /// <summary>
        /// Getting splits on single spaces and returns null, not an empty array, when no assignees
        /// are set. Two spaces in a row yield an empty entry.
        /// </summary>
        public string[] AssigneesList
        {
            get
            {
                if( !String.IsNullOrEmpty(_assignees) )
                {
                    return _assignees.Split(new char[]{' '});
                }
                return null;
            }
            set
            {
                // Setting joins the entries with single spaces, so ["u1","u2"] becomes "u1 u2",
                // and null leaves an empty string. An entry that holds a space comes back as two
                // entries on the next read.
                _assignees = String.Empty;
                if( value != null )
                {
                    StringBuilder sb = new StringBuilder();
                    for( int i = 0; i < value.Length; i++)
                    {
                        if( i != 0 )
                        {
                            sb.Append(" ");
                        }
                        sb.Append(value[i]);
                    }
                    _assignees = sb.ToString();
                }
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Both fields start empty rather than null, so ReplyText returns an empty string until
        /// set.
        /// </summary>
        protected String _replyText = String.Empty;
        protected String _assignees = String.Empty;
        #endregion
    }
}
