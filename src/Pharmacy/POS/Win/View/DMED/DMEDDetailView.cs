/*
 * Shows a dialog that lets the user pick one of a patient's prescriptions from a drop-down, then
 * lists its fields and drug appointment in a read-only grid. Choosing a prescription rebuilds the
 * grid, records the id with DMEDManager together with patientId, and publishes the first
 * medication title through PubSub.SearchFromRestEventHandlerEvent. The constructor preselects the
 * first prescription, the Shown handler runs the same selection logic again, and later drop-down
 * changes reach it through the EditValueChanged handler. The Select button or Enter closes with
 * OK, and Escape closes the form without it.
 */
using Pharmacy.POS.Win.Manager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace Pharmacy.POS.Win.View.DMED {
    public class DMEDDetailView : BaseForm {
        /// <summary>
        /// Created in the constructor after the UI is built, and the selection logic passes the
        /// chosen id and patientId to SaveSelectedPrescriptionId.
        /// </summary>
        private DMEDManager dmedManager;
        /// <summary>
        /// Serves as the drop-down's data source and as the list CallPubSubSearch searches by Id,
        /// and its first entry is preselected when the list is not empty.
        /// </summary>
        private readonly List<PrescriptionResource> prescriptions;
        private readonly string patientId;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit;
        /// <summary>
        /// Cleared and refilled by DisplayPrescriptionDetails on each selection, and its four
        /// columns hold two label/value pairs per row.
        /// </summary>
        private TableLayoutPanel detailPanel;
        private DevExpress.XtraEditors.SimpleButton issueButton;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// prescriptions must not be null, because its Count and first element are read here and it
        /// is bound as the drop-down source.
        /// </summary>
        public DMEDDetailView(List<PrescriptionResource> prescriptions, string patientId) {
            this.prescriptions = prescriptions;
            this.patientId = patientId;
            // InitializeComponent runs first so that the caption and 900x600 size set by SetupUI
            // replace its defaults, and both run before the selection below touches lookUpEdit and
            // detailPanel.
            InitializeComponent();
            SetupUI();
            dmedManager = new DMEDManager();
            // With an empty list nothing is selected and the detail grid stays empty until the
            // user picks a prescription.
            if (prescriptions.Count > 0) {
                lookUpEdit.EditValue = prescriptions[0].Id;
                dmedManager.SaveSelectedPrescriptionId(prescriptions[0].Id, patientId);
                DisplayPrescriptionDetails(prescriptions[0]);
            }
        }
        /// <summary>
        /// Escape is caught here before any control handles it, and returning true marks the key as
        /// handled so it goes no further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (keyData == Keys.Escape) {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetupUI() {
            Text = "Детали рецепта";

            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog; 
            MaximizeBox = false;

            // Основная панель для всех элементов
            var mainPanel = new TableLayoutPanel {
                Dock = DockStyle.Fill,
                RowCount = 2,
                ColumnCount = 1,
                Padding = new Padding(10)
            };
            // Row 0 is a fixed 40-pixel strip for the drop-down, and row 1 takes the remaining
            // height for the details.
            mainPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));
            mainPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            Controls.Add(mainPanel);

            // LookUpEdit для выбора рецепта
            lookUpEdit = new LookUpEdit {
                Dock = DockStyle.Fill,
                Properties = {
                    DataSource = prescriptions,
                    DisplayMember = "Number",
                    ValueMember = "Id",
                    NullText = "Выберите рецепт",
                    DropDownRows = 10,
                    AutoHeight = false
                }
            };

            // Настройка колонок LookUpEdit
            lookUpEdit.Properties.Columns.Clear();
            // The drop-down list shows Id, number and status, while the edit box shows Number and
            // EditValue holds the Id.
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Id", "ID"));
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Number", "Номер рецепта"));
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Status", "Статус"));

            // Later changes to EditValue are routed through CallPubSubSearch by this handler.
            lookUpEdit.EditValueChanged += LookUpEdit_EditValueChanged;
            mainPanel.Controls.Add(lookUpEdit, 0, 0);

            // Панель для деталей рецепта
            detailPanel = new TableLayoutPanel {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                ColumnCount = 4,
                Padding = new Padding(5)
            };

            // Кнопка "Выбрать"
            issueButton = new SimpleButton {
                Text = "Выбрать",
                Height = 30,
                Dock = DockStyle.Right,
                Width = 280,
                Appearance = {
                    BackColor = Color.SeaGreen, // Зелёный цвет
                    ForeColor = Color.White,
                    Font = new Font("Tahoma", 10, FontStyle.Bold)
                }
            };
            // AcceptButton below makes Enter raise this same click handler.
            issueButton.Click += IssueButton_Click;


            //// Устанавливаем кнопку "Выбрать" как AcceptButton формы:
            AcceptButton = issueButton;

            mainPanel.Controls.Add(issueButton, 0, 2);

            // Настройка колонок detailPanel
            detailPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150)); // Label 1
            detailPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50)); // Value 1
            detailPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150)); // Label 2
            detailPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50)); // Value 2

            mainPanel.Controls.Add(detailPanel, 0, 1);
        }

        private void LookUpEdit_EditValueChanged(object sender, EventArgs e) {
            var selectedValue = lookUpEdit.EditValue;
            // Only an int value goes on, so clearing the selection leaves the previous details on
            // screen.
            if (selectedValue is int selectedId) {
                CallPubSubSearch();
            }
        }

        private void IssueButton_Click(object sender, EventArgs e) {

            // The selected id has already been saved by the selection logic, so OK only tells the
            // caller a choice was confirmed.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void DisplayPrescriptionDetails(PrescriptionResource prescription) {
            // Old controls are removed first so that a new selection does not stack on top of the
            // previous one.
            detailPanel.Controls.Clear();
            // row is shared with the local AddDetailRow, which reads and advances it, so each call
            // fills the next free slot.
            int row = 0;
            AddDetailRow("Номер рецепта", prescription.Number);
            AddDetailRow("Статус", prescription.Status);
            AddDetailRow("Тип", prescription.Type);
            AddDetailRow("Тип распределения", prescription.distribution_type);
            // A null Price shows the fallback text, and otherwise F2 gives two decimals, so 12.5
            // becomes 12.50 with the current culture's separator.
            AddDetailRow("Стоимость", prescription.Price?.ToString("F2") ?? "Нет");
            // Formatted as day.month.four-digit-year.
            AddDetailRow("Срок действия", prescription.ExpirationDate.ToString("dd.MM.yyyy"));
            AddDetailRow("Дата создания", prescription.CreatedAt);
            
            var appointment = prescription.drug_appointment;
            // Without a drug appointment only the seven header rows above are shown.
            if (appointment != null) {
                AddDetailRow("Разовая доза", appointment.single_dose);
                AddDetailRow("Частота приема", appointment.administration_frequency.ToString());
                AddDetailRow("Единица измерения", appointment.administration_frequency_measure);
                AddDetailRow("Дней приема", appointment.count_days.ToString());
                AddDetailRow("Всего приемов", appointment.total_amount.ToString());
                AddDetailRow("Осталось приемов", appointment.remaining_count.ToString());

                var lastSeparator = new LabelControl {
                    AutoSizeMode = LabelAutoSizeMode.None,
                    BorderStyle = BorderStyles.Simple,
                    Dock = DockStyle.Top,
                    Height = 1,
                    LineVisible = true
                };
                detailPanel.Controls.Add(lastSeparator, 0, row++);
                detailPanel.SetColumnSpan(lastSeparator, 2);

                if (appointment.Medication != null) {
                    foreach (var med in appointment.Medication) {
                        AddDetailRow("Медикамент", med.title);
                        // Null dosage or unit parts are inserted as empty text, so a missing
                        // substance dosage yields just a space.
                        AddDetailRow("Дозировка", $"{med.Substance_dosage?.dosage} {med.Substance_dosage?.measurement_unit?.title}");
                        detailPanel.Controls.Add(lastSeparator, 0, row++);
                        detailPanel.SetColumnSpan(lastSeparator, 2);
                    }
                }

                if (appointment.atcs != null && appointment.atcs.Count > 0) {
                    foreach (var atc in appointment.atcs) {
                        AddDetailRow("АТС", $"{atc.title} (Код: {atc.code})");
                        detailPanel.Controls.Add(lastSeparator, 0, row++);
                        detailPanel.SetColumnSpan(lastSeparator, 2);
                    }
                }

                // Form and route rows are added only when their title is present.
                if (appointment.dosage_form?.title != null) {
                    AddDetailRow("Форма выпуска", appointment.dosage_form.title);
                }

                if (appointment.drug_administration_route?.title != null) {
                    AddDetailRow("Способ введения", appointment.drug_administration_route.title);
                }

                if (appointment.drug_administration_times != null && appointment.drug_administration_times.Count > 0) {
                    foreach (var time in appointment.drug_administration_times) {
                        AddDetailRow("Время приема", $"{time.start_time} - {time.end_time}");
                        detailPanel.Controls.Add(lastSeparator, 0, row++);
                        detailPanel.SetColumnSpan(lastSeparator, 2);
                    }
                }
            }

            // Places a pair by the shared counter, with even counts in columns 0-1 and odd counts
            // in columns 2-3 at table row row/2, so row 3 lands in columns 2 and 3 of row 1. A
            // null value is shown as empty text.
            void AddDetailRow(string labelText, string valueText) {
                var label = new Label {
                    Text = labelText,
                    AutoSize = true,
                    TextAlign = ContentAlignment.MiddleRight,
                    Dock = DockStyle.Fill,
                    Margin = new Padding(3)
                };
                var value = new TextEdit {
                    Text = valueText ?? string.Empty,
                    Dock = DockStyle.Fill,
                    ReadOnly = true
                };

                // Добавляем новую строку в detailPanel
                detailPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                // Размещаем элементы: первый набор в левой колонке, второй — в правой
                detailPanel.Controls.Add(label, (row % 2) * 2, row / 2);
                detailPanel.Controls.Add(value, (row % 2) * 2 + 1, row / 2);
                row++;
            }
        }

        /// <summary>
        /// Runs once the form is first displayed, so the preselected prescription is shown and
        /// saved again and its medication search is published.
        /// </summary>
        private void DMEDDetailView_Shown(object sender, EventArgs e) {
            CallPubSubSearch();
        }

        private void CallPubSubSearch() {
            if (!(lookUpEdit.EditValue is int selectedId)) {
                return;
            }
            // FirstOrDefault takes the first match if Ids repeat, and an id not in the list
            // changes nothing.
            var prescription = prescriptions.FirstOrDefault(p => p.Id == selectedId);
            if (prescription != null) {
                DisplayPrescriptionDetails(prescription);
                dmedManager.SaveSelectedPrescriptionId(selectedId, patientId);
                // Only the first medication's title is sent as the search text, and an appointment
                // without medication publishes nothing.
                if (prescription.drug_appointment?.Medication != null && prescription.drug_appointment.Medication.Any()) {
                    PubSub.SearchFromRestEventHandlerEvent(prescription.drug_appointment.Medication.First().title);
                }
            }
        }

        protected override void Dispose(bool disposing) {
            // components is disposed only during an explicit Dispose and when it exists, while
            // base.Dispose runs in every case.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font scaling, a default 800x450 client size and the Shown handler, and SetupUI
        /// later replaces the caption and size.
        /// </summary>
        private void InitializeComponent() {
            SuspendLayout();
            //
            // DMEDDetailView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "DMEDDetailView";
            this.Text = "DMEDDetailView";
            this.Shown += new System.EventHandler(this.DMEDDetailView_Shown);
            ResumeLayout(false);
        }
    }
}
