namespace beldeVan
{
    /// <summary>
    /// A user who can be assigned to a document of a topic; the assignee dialog ticks the ones in
    /// the reply's assignee list, and ListViewItemComparer sorts them to one end of the list.
    /// </summary>
    public class AssigneeUser
    {
        public AssigneeUser(string a_login)
        {
            Login = a_login;
        }

        public string Login { get; private set; }

        /// <summary>
        /// The server's record of the user; null until the first topic that lists the user fills
        /// it.
        /// </summary>
        public PSTeamSecureService.User User { get; set; }

        public bool IsAssignee { get; set; }
        public bool IsListener { get; set; }
    }
}
