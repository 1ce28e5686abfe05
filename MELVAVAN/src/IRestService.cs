/*
 * Declares one asynchronous call that yields a list of Users.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MELVAVAN
{
    public interface IRestService
    {
        Task<List<Users>> RefreshDataAsync();
    }
}
