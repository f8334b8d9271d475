/*
 * Holds process-wide static events that let separate parts of the point-of-sale UI notify each
 * other without direct references. They cover log-out, a paid cheque, loading a cheque document by
 * Guid, a search text, adding a product batch to the cheque, and a score change. Each publisher
 * method raises its event synchronously on the caller's thread. When an event has no subscribers,
 * its publisher method does nothing.
 */
namespace Pharmacy.POS {

    using System;

    using System.Windows;

    using Pharmacy.POS.Win.View.ProductBatchRest;

    public static class PubSub {
        internal delegate void LogOut();

        internal delegate void ChequePaymentSuccessfull();

        internal delegate void LoadCheque(System.Guid documentGuid);

        internal delegate void SearchFromRest(string SearchText);

        internal delegate void AddItemToCheque(ProductBatchRestModel item);

        internal delegate void EventОccurred();

        /// <summary>
        /// Because the events are static, each subscriber stays referenced for the life of the
        /// process unless it unsubscribes.
        /// </summary>
        internal static event LogOut LogOutEventHandler;

        internal static event ChequePaymentSuccessfull ChequePaidEventHandler;

        internal static event LoadCheque LoadDocumentChequeEventHandler;

        internal static event SearchFromRest SearchFromRestEventHandler;

        internal static event AddItemToCheque AddItemToChequeEventHandler;

        internal static event EventОccurred ScoreChangedEventHandler;

        internal static void LogOutEvent() {
            LogOutEventHandler?.Invoke();
        }

        internal static void ChequePaidEvent() {
            ChequePaidEventHandler?.Invoke();
        }

        internal static void LoadDocumentChequeEvent(Guid documentGuid) {
            LoadDocumentChequeEventHandler?.Invoke(documentGuid);
        }

        /// <summary>
        /// The text in MNN is passed unchanged to every SearchFromRestEventHandler subscriber.
        /// </summary>
        internal static void SearchFromRestEventHandlerEvent(string MNN) {
            SearchFromRestEventHandler?.Invoke(MNN);
        }

        internal static void AddItemToChequeEvent(ProductBatchRestModel productBatchRestModel) {
            AddItemToChequeEventHandler?.Invoke(productBatchRestModel);
        }

        internal static void ScoreChangedEvent() {
            ScoreChangedEventHandler?.Invoke();
        }
    }
}
