/*
 * A dialog for entering one product order line (product, ordered quantity and batch number), whose
 * editors are bound through viewModelBindingSource to the view model's Model. Typing exactly three
 * characters into the product box asks the view model for matches and installs them as
 * suggest-mode autocomplete. Save first commits pending edits with EndEdit, then calls AddNew, and
 * only afterwards sets DialogResult to OK so the dialog closes. If anything throws, the error is
 * logged and the dialog stays open. Escape clears the product box, or closes the form when the box
 * is already empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Pharmacy.POS.Win.View.ProductOrder
{
    public class ProductOrderDetailView : global::Pharmacy.POS.Win.View.BaseForm
    {
        private ProductOrderViewModel viewModel;
        private System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.BindingSource viewModelBindingSource;
        private global::DevExpress.XtraDataLayout.DataLayoutControl dataLayoutControl1;
        private global::DevExpress.XtraEditors.SimpleButton saveSimpleButton;
        private global::DevExpress.XtraEditors.TextEdit textEdit1;
        private global::DevExpress.XtraEditors.SpinEdit QuantitySpinEdit;
        private global::DevExpress.XtraEditors.TextEdit textEdit2;
        private global::DevExpress.XtraLayout.LayoutControlGroup Root;
        private global::DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private global::DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private global::DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.BindingSource bindingSource1;

        public ProductOrderDetailView()
        {
            this.InitializeComponent();
            // The view model receives this form as its ISynchronizeInvoke, and the instance
            // replaces the design-time type that InitializeComponent set as the binding source's
            // data source.
            viewModel = new ProductOrderViewModel(this);
            viewModelBindingSource.DataSource = viewModel;
        }

        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // EndEdit pushes values still held in the editors into Model before AddNew reads
                // Model.Name and the other fields. Without it, the most recently typed value could
                // be left out of the insert.
                viewModelBindingSource.EndEdit();
                viewModel.AddNew();
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception err)
            {
                LoggerManager.Error(err);
            }
        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Suggestions reload only when the text is exactly three characters long. At four
                // or more characters the list built at three stays in use, and LoadMatches returns
                // a single entry built from the typed code.
                if (this.textEdit1.Text.Length == 3)
                {
                    var lists = viewModel.LoadMatches(this.textEdit1.Text);
                    AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
                    acsc.AddRange(lists);
                    this.textEdit1.MaskBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    this.textEdit1.MaskBox.AutoCompleteMode = AutoCompleteMode.Suggest;
                    this.textEdit1.MaskBox.AutoCompleteCustomSource = acsc;
                }

            }
            catch (Exception err)
            {
                LoggerManager.Error(err);
            }
        }

        private void ProductOrderDetailView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The form sees Escape here because KeyPreview is true, so the key arrives even
                // while an editor has focus.
                if (this.textEdit1.Text.Length > 0)
                {
                    this.textEdit1.Text = string.Empty;
                    this.textEdit1.Focus();
                }
                else
                {
                    this.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container ();
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource (this.components);
            this.dataLayoutControl1 = new global::DevExpress.XtraDataLayout.DataLayoutControl ();
            this.saveSimpleButton = new global::DevExpress.XtraEditors.SimpleButton ();
            this.textEdit1 = new global::DevExpress.XtraEditors.TextEdit ();
            this.QuantitySpinEdit = new global::DevExpress.XtraEditors.SpinEdit ();
            this.textEdit2 = new global::DevExpress.XtraEditors.TextEdit ();
            this.Root = new global::DevExpress.XtraLayout.LayoutControlGroup ();
            this.layoutControlGroup1 = new global::DevExpress.XtraLayout.LayoutControlGroup ();
            this.layoutControlItem2 = new global::DevExpress.XtraLayout.LayoutControlItem ();
            this.layoutControlItem3 = new global::DevExpress.XtraLayout.LayoutControlItem ();
            this.layoutControlItem4 = new global::DevExpress.XtraLayout.LayoutControlItem ();
            this.emptySpaceItem2 = new global::DevExpress.XtraLayout.EmptySpaceItem ();
            this.layoutControlItem1 = new global::DevExpress.XtraLayout.LayoutControlItem ();
            this.emptySpaceItem1 = new global::DevExpress.XtraLayout.EmptySpaceItem ();
            this.bindingSource1 = new global::System.Windows.Forms.BindingSource (this.components);
            ((global::System.ComponentModel.ISupportInitialize)this.viewModelBindingSource).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.dataLayoutControl1)).BeginInit ();
            this.dataLayoutControl1.SuspendLayout ();
            ((global::System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.QuantitySpinEdit.Properties)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit ();
            this.SuspendLayout ();
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.DataSource = typeof (global::Pharmacy.POS.Win.View.ProductOrder.ProductOrderViewModel);
            // 
            // dataLayoutControl1
            // 
            this.dataLayoutControl1.Controls.Add (this.saveSimpleButton);
            this.dataLayoutControl1.Controls.Add (this.textEdit1);
            this.dataLayoutControl1.Controls.Add (this.QuantitySpinEdit);
            this.dataLayoutControl1.Controls.Add (this.textEdit2);
            this.dataLayoutControl1.DataMember = "Model";
            this.dataLayoutControl1.DataSource = this.viewModelBindingSource;
            this.dataLayoutControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dataLayoutControl1.Location = new global::System.Drawing.Point (0, 0);
            this.dataLayoutControl1.Name = "dataLayoutControl1";
            this.dataLayoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new global::System.Nullable<global::System.Drawing.Rectangle> (new global::System.Drawing.Rectangle (762, 0, 650, 400));
            this.dataLayoutControl1.Root = this.Root;
            this.dataLayoutControl1.Size = new global::System.Drawing.Size (711, 154);
            this.dataLayoutControl1.TabIndex = 0;
            this.dataLayoutControl1.Text = "dataLayoutControl1";
            // 
            // saveSimpleButton
            // 
            this.saveSimpleButton.Location = new global::System.Drawing.Point (599, 117);
            this.saveSimpleButton.MaximumSize = new global::System.Drawing.Size (100, 0);
            this.saveSimpleButton.MinimumSize = new global::System.Drawing.Size (100, 0);
            this.saveSimpleButton.Name = "saveSimpleButton";
            this.saveSimpleButton.Size = new global::System.Drawing.Size (100, 25);
            this.saveSimpleButton.StyleController = this.dataLayoutControl1;
            this.saveSimpleButton.TabIndex = 7;
            this.saveSimpleButton.Text = "Save";
            this.saveSimpleButton.Click += new global::System.EventHandler (this.saveSimpleButton_Click);
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add (new global::System.Windows.Forms.Binding ("EditValue", this.viewModelBindingSource, "Model.Name", true));
            this.textEdit1.EnterMoveNextControl = true;
            this.textEdit1.Location = new global::System.Drawing.Point (115, 12);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new global::System.Drawing.Size (584, 24);
            this.textEdit1.StyleController = this.dataLayoutControl1;
            this.textEdit1.TabIndex = 8;
            this.textEdit1.EditValueChanged += new global::System.EventHandler (this.textEdit1_EditValueChanged);
            // 
            // QuantitySpinEdit
            // 
            this.QuantitySpinEdit.DataBindings.Add (new global::System.Windows.Forms.Binding ("EditValue", this.viewModelBindingSource, "Model.Quantity", true));
            this.QuantitySpinEdit.EditValue = new decimal (new int[] {
            0,
            0,
            0,
            0});
            this.QuantitySpinEdit.EnterMoveNextControl = true;
            this.QuantitySpinEdit.Location = new global::System.Drawing.Point (115, 40);
            this.QuantitySpinEdit.Name = "QuantitySpinEdit";
            this.QuantitySpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.QuantitySpinEdit.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.QuantitySpinEdit.Properties.Buttons.AddRange (new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton (global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.QuantitySpinEdit.Properties.EditValueChangedFiringMode = global::DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.QuantitySpinEdit.Properties.Mask.EditMask = "n0";
            this.QuantitySpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.QuantitySpinEdit.Size = new global::System.Drawing.Size (584, 24);
            this.QuantitySpinEdit.StyleController = this.dataLayoutControl1;
            this.QuantitySpinEdit.TabIndex = 9;
            // 
            // textEdit2
            // 
            this.textEdit2.DataBindings.Add (new global::System.Windows.Forms.Binding ("EditValue", this.viewModelBindingSource, "Model.BatchNumber", true));
            this.textEdit2.EnterMoveNextControl = true;
            this.textEdit2.Location = new global::System.Drawing.Point (115, 68);
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Size = new global::System.Drawing.Size (584, 24);
            this.textEdit2.StyleController = this.dataLayoutControl1;
            this.textEdit2.TabIndex = 10;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange (new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1});
            this.Root.Name = "Root";
            this.Root.Size = new global::System.Drawing.Size (711, 154);
            this.Root.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowDrawBackground = false;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange (new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.emptySpaceItem2,
            this.layoutControlItem1,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new global::System.Drawing.Point (0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new global::System.Drawing.Size (691, 134);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.textEdit1;
            this.layoutControlItem2.Location = new global::System.Drawing.Point (0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new global::System.Drawing.Size (691, 28);
            this.layoutControlItem2.Text = "Product";
            this.layoutControlItem2.TextSize = new global::System.Drawing.Size (100, 18);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.QuantitySpinEdit;
            this.layoutControlItem3.Location = new global::System.Drawing.Point (0, 28);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new global::System.Drawing.Size (691, 28);
            this.layoutControlItem3.Text = "Поръчано количество";
            this.layoutControlItem3.TextSize = new global::System.Drawing.Size (100, 18);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.textEdit2;
            this.layoutControlItem4.Location = new global::System.Drawing.Point (0, 56);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new global::System.Drawing.Size (691, 28);
            this.layoutControlItem4.Text = "Серия";
            this.layoutControlItem4.TextSize = new global::System.Drawing.Size (100, 18);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new global::System.Drawing.Point (0, 84);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new global::System.Drawing.Size (691, 21);
            this.emptySpaceItem2.TextSize = new global::System.Drawing.Size (0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.saveSimpleButton;
            this.layoutControlItem1.Location = new global::System.Drawing.Point (587, 105);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new global::System.Drawing.Size (104, 29);
            this.layoutControlItem1.TextSize = new global::System.Drawing.Size (0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new global::System.Drawing.Point (0, 105);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new global::System.Drawing.Size (587, 29);
            this.emptySpaceItem1.TextSize = new global::System.Drawing.Size (0, 0);
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "Model";
            this.bindingSource1.DataSource = this.viewModelBindingSource;
            // 
            // ProductOrderDetailView
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF (8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size (711, 154);
            this.Controls.Add (this.dataLayoutControl1);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductOrderDetailView";
            this.Text = "Добавяне на нов продукт";
            this.KeyDown += new global::System.Windows.Forms.KeyEventHandler (this.ProductOrderDetailView_KeyDown);
            ((global::System.ComponentModel.ISupportInitialize)this.viewModelBindingSource).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.dataLayoutControl1)).EndInit ();
            this.dataLayoutControl1.ResumeLayout (false);
            ((global::System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.QuantitySpinEdit.Properties)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.Root)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit ();
            ((global::System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit ();
            this.ResumeLayout (false);
        }
    }
}
