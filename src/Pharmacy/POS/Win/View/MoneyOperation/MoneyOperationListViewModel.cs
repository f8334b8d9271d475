/*
 * Backs a list of money operations filtered by a date range whose ends both start at today.
 * LoadItems opens a connection from the base class and runs MoneyOperationQuery.ListQuery through
 * Dapper with DateFrom and DateTo as named parameters. It then refills Items and raises its change
 * notification, and Delete always throws NotSupportedException.
 */
using Dapper;
using Pharmacy.POS.Win.Communication;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Threading;

namespace Pharmacy.POS.Win.View.MoneyOperation
{
    public class MoneyOperationListViewModel : BaseViewModel, IListViewModel<MoneyOperation>
    {
        [Display(Name = "Дата с")]
        public DateTime DateFrom { get; set; }
        [Display(Name = "по")]
        public DateTime DateTo { get; set; }
        public List<MoneyOperation> Items { get; set; }

        public void Delete()
        {
            throw new NotSupportedException();
        }

        public void LoadItems()
        {
            using (SqlConnection conn = GetConnection())
            {

                System.Threading.Thread.Sleep(2000);
                // Clearing and refilling keeps the same list instance for anything already holding
                // it, but if the query throws, Items is left empty.
                Items.Clear();
                Items.AddRange(conn.Query<MoneyOperation>(MoneyOperationQuery.ListQuery,
                    param: new
                    {
                        DateFrom = DateFrom,
                        DateTo = DateTo
                    }));

                RaisePropertyChanged("Items");
            }
        }

        public MoneyOperationListViewModel(System.ComponentModel.ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            DateFrom = DateTime.Today;
            DateTo = DateTime.Today;
            // The list is created here so LoadItems can clear it on the first call without a null
            // check.
            Items = new List<MoneyOperation>();
        }
    }
}
