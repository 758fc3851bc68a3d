using System.Web;

namespace MvcApplication4.Models
{
    public class AdminExtended : IAdminExtended
    {
        public bool LoginChecker(string username, string password)
        {
            using (Database1Entities db = new Database1Entities())
            {
                Admin adminUser = db.Admins.Find(1);

                if(adminUser.UserName.Equals(username) && adminUser.Password.Equals(password))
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
