using ClickLibrary.Models;

using ClickLibrary.Services;

using System;

using System.Threading.Tasks;



namespace ClickLibrary

{

    public class ClickManager

    {

        /// <summary>

        /// Создает новый экземпляр объекта <see cref="ClickManager"/>.

        /// </summary>

        /// <param name="merchant_id">Id мерчанта.</param>

        /// <param name="merchant_user_id">Id пользователя мерчанта.</param>

        /// <param name="secret_key">Секретный ключ от мерчанта.</param>

        /// <param name="service_id">ID оказываемой услуги.</param>

        public ClickManager(string merchant_id, string merchant_user_id, string secret_key, int service_id)

        {

            // Merchant settings live in static members, so every ClickManager in the process
            // shares them and the last one constructed wins for all requests.
            ClickPassMerchantInfo.MerchantId = merchant_id;

            ClickPassMerchantInfo.MerchantUserId = merchant_user_id;

            ClickPassMerchantInfo.SecretKey = secret_key;

            ClickPassMerchantInfo.ServiceId = service_id;

            clickPassService = new ClickPassService();

            fiscalizationService = new FiscalizationService();

        }



        /// <summary>

        /// Инициализирует новый платеж при помощи ClickPass.

        /// </summary>

        /// <param name="amount">Сумма платежа.</param>

        /// <param name="otp_data">18-тизначный одноразовый пароль из приложения Click.</param>

        /// <param name="cashbox_code">Номер кассы.</param>

        /// <param name="transaction_id">ID транзакции мерчанта.</param>

        public PaymentResponceModel PaymentWithClickPass(decimal amount, string otp_data, string cashbox_code = "KASSA-1", string transaction_id = "12345")

        {

            // Accepts amounts from 100 to 1000000 inclusive and a code of exactly 18 characters
            // that parses as a long, so signs or spaces are rejected. A null otp_data throws
            // NullReferenceException here instead of the localized error.
            if (amount < 100 || amount > 1000000 || otp_data.Length != 18 || long.TryParse(otp_data, out _) == false)

            {

                // Nothing is sent to the provider when validation fails.
                throw new Exception(Localization.ClickManager_PaymentWithClickPass_Неверный_формат_параметров_платежа);

            }



            var paymentRequest = new PaymentRequestModel

            {

                amount = amount,

                otp_data = otp_data,

                service_id = ClickPassMerchantInfo.ServiceId,

                cashbox_code = cashbox_code,

                transaction_id = transaction_id

            };

            // Unlike the other operations this call is synchronous.
            return clickPassService.PaymentClickPass(paymentRequest);

        }



        /// <summary>

        /// Проверка статуса платежа

        /// </summary>

        public async Task<PaymentStatusResponceModel> CheckPaymentStatus(long payment_id) => await clickPassService.CheckPaymentStatus(payment_id);



        /// <summary>

        /// Отмена платежа

        /// </summary>

        public async Task<CancelPaymentResponceModel> CancelPayment(long payment_id) => await clickPassService.CancelPayment(payment_id);



        /// <summary>

        /// Подтверждение платежа

        /// </summary>

        public async Task<BaseResponce> ConfirmPayment(long payment_id)

        {

            // The service id comes from the shared merchant settings, not from the payment itself.
            var confirmPaymentRequestModel = new ConfirmPaymentRequestModel

            {

                payment_id = payment_id,

                service_id = ClickPassMerchantInfo.ServiceId

            };

            return await clickPassService.ConfirmPayment(confirmPaymentRequestModel);

        }



        /// <summary>

        /// Включение режима подтверждения платежа

        /// </summary>

        public async Task<BaseResponce> EnablingConfirmationMode() => await clickPassService.EnablingConfirmationMode();



        /// <summary>

        /// Выключение режима подтверждения платежа

        /// </summary>

        public async Task<BaseResponce> DisablingConfirmationMode() => await clickPassService.DisablingConfirmationMode();



        /// <summary>

        /// Фискализация товаров и услуг

        /// </summary>

        /// <param name="received_ecash">Принято безналичными</param>

        /// <param name="received_cash">Принято наличными</param>

        /// <param name="payment_id">ID платежа Click</param>

        /// <param name="items">Товары и услуги</param>

        public async Task<BaseResponce> FiscalizationGoodsAndServices(decimal received_ecash, decimal received_cash, long payment_id, Product[] items)

        {

            // Amounts are sent in hundredths. For example 1234.567 becomes 123456, because the int
            // cast truncates instead of rounding. A value above 21474836.47 overflows int when the
            // cast runs outside a checked context.
            var requestModel = new FiscalizationGoodsRequestModel

            {

                service_id = ClickPassMerchantInfo.ServiceId,

                items = items,

                payment_id = payment_id,

                received_ecash = (int)(received_ecash * 100),

                received_cash = (int)(received_cash * 100)

            };

            var requestResult = await fiscalizationService.FiscalizationGoodsAndServices(requestModel);

            return requestResult;

        }



        /// <summary>

        /// Получение ссылок для пробития фискального чека

        /// </summary>

        public async Task<FiscalDataLink> GettingFiscalDataLinks (long payment_id)

        {

            var requestResult = await fiscalizationService.GettingFiscalDataLinks(payment_id);

            return requestResult;

        }



        /// <summary>

        /// Отправка QR-кода после фискализации

        /// </summary>

        public async Task<BaseResponce> SendingFiscalCheck(string qrcode, long payment_id)

        {

            // The QR code is passed through as given, with the service id added from the shared
            // merchant settings.
            var sendingFiscalCheckRequestModel = new SendingFiscalCheckRequestModel { service_id = ClickPassMerchantInfo.ServiceId, payment_id = payment_id, qrcode = qrcode };

            var requestResult = await fiscalizationService.SendingFiscalCheck(sendingFiscalCheckRequestModel);

            return requestResult;

        }



        private ClickPassService clickPassService { get; }



        private FiscalizationService fiscalizationService { get; }

    }

}
