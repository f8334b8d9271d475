/*
 * Keeps a date range, a filter text and a list of cheques, and refills that list from the database
 * on request. SetFilter only stores the text, so a new filter takes effect on the next LoadCheques
 * call. LoadCheques joins strings from jaF3pdf1Vb with the filter into query text and runs it
 * through Dapper on a connection from GetConnection. It then swaps the list contents in place and
 * raises a property change.
 */
#pragma warning disable

using Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class ChequeListViewModel : BaseViewModel
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChequeListViewModel(ISynchronizeInvoke SynchronizeInvoke = null)
            : base(SynchronizeInvoke)
        {
            // The list starts empty rather than null because LoadCheques calls Clear and AddRange
            // on it without checking.
            Cheques = new List<DocumentCheck>();
            // Both bounds start at today, so a load with no changes to the dates queries a single
            // day.
            DateFrom = System.DateTime.Today;
            DateTo = System.DateTime.Today;
        }

        private List<DocumentCheck> _cheques;
        public List<DocumentCheck> Cheques
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _cheques; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _cheques = value;
            }
        }
        private DateTime _dateFrom;
        public DateTime DateFrom
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _dateFrom; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _dateFrom = value;
            }
        }
        private DateTime _dateTo;
        public DateTime DateTo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _dateTo; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _dateTo = value;
            }
        }
        private List<DocumentCheckLineItem> _chequeItems;
        public List<DocumentCheckLineItem> ChequeItems
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _chequeItems; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _chequeItems = value;
            }
        }

        /// <summary>
        /// Null or empty means no filter; any other value is wrapped in two strings and inserted
        /// into the query text.
        /// </summary>
        private string _filter;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetFilter(string filter)
        {
            _filter = filter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void LoadCheques()
        {
            string filter = string.Empty;
            if (!string.IsNullOrEmpty(_filter))
                filter = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(111936
            ) + _filter + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(112448);

            using (var cnn = GetConnection())
            {
                // The list is cleared and refilled in place, so the Cheques setter never runs and
                // anything holding this instance sees the new rows.
                Cheques.Clear();
                Cheques.AddRange(cnn.Query<DocumentCheck>(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(171192
                ) + filter + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(116862
                ), new { From = DateFrom, To = DateTo.Date }).ToList());

                // This notification is raised inside the using block, after the refill.
                RaisePropertyChanged(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(13086));
            }
        }
    }
}
