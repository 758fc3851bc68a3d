/*
 * Checks admin credentials against the Admins row with key 1 alone: the name must match exactly
 * and the password must verify against that row's stored hash.
 */
using System.Web;
using System.Web.Helpers;

namespace MvcApplication4.Models
{
    public class AdminExtended : IAdminExtended
    {
        public bool LoginChecker(string username, string password)
        {
            using (Database1Entities db = new Database1Entities())
            {
                Admin adminUser = db.Admins.Find(1);

                if(adminUser != null && adminUser.UserName.Equals(username) && Crypto.VerifyHashedPassword(adminUser.Password, password ?? ""))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
