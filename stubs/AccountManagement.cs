// Stand-in for System.DirectoryServices.AccountManagement (Mono has none): the signed-in user's
// SID comes from the data file's "Directory" entry for the OS user name. A user without an entry
// is one that the directory cannot answer for.
using System.Security.Principal;
using ConsoleHost;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalServerDownException : Exception
    {
        public PrincipalServerDownException(string message) : base(message)
        {
        }
    }

    public class UserPrincipal
    {
        public SecurityIdentifier Sid { get; private set; }

        public static UserPrincipal Current
        {
            get
            {
                string sid = (string)DataFile.Read()["Directory"]?[Environment.UserName];
                if (sid == null)
                {
                    throw new PrincipalServerDownException("The server could not be contacted for user " + Environment.UserName + ".");
                }
                return new UserPrincipal { Sid = new SecurityIdentifier(sid) };
            }
        }
    }
}
