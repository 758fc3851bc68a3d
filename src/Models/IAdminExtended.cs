/*
 * Declares the admin credential check; Ninject supplies AdminExtended for it.
 */
namespace MvcApplication4.Models
{
    public interface IAdminExtended
    {
        bool LoginChecker(string username, string password);
    }
}
