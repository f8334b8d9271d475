/*
 * View model contract for one model M plus an editable list of T items, each loaded separately.
 */
using System.Collections.Generic;

namespace Pharmacy.POS.Win
{
    public interface IDetailViewModel<M, T>
    {
        List<T> Items { get; set; }
        M Model { get; set; }

        void LoadItems();
        void AddItem(T item);
        void Delete();
        void LoadModel();
    }
}
