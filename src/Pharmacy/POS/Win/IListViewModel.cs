/*
 * View model contract for loading a list of T and deleting from it.
 */
using System.Collections.Generic;

namespace Pharmacy.POS.Win
{
    public interface IListViewModel<T>
    {
        List<T> Items { get; set; }
        void LoadItems();
        void Delete();
    }

   
}
