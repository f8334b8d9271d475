/*
 * Shows the static ShortCutKeys list in a read-only DevExpress grid, with the grid built in code,
 * and closes on Escape. The list is display text only: nothing here binds a key to an action, so
 * it must be edited by hand whenever the main window's key handling changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win.View;

namespace Pharmacy.POS.Win
{
    /// <summary>
    /// Key map ("KeyMap"): the keys the main window handles, with what each does.
    /// </summary>
    public class ShortCutKeysDetailView : BaseForm
    {
        public class ShortCutKey
        {
            [DisplayName("Клавиша")]
            public string Key { get; set; }

            [DisplayName("Действие")]
            public string Action { get; set; }
        }

        /// <summary>
        /// This list is static and shared by every instance. Its order is the row order in the
        /// grid.
        /// </summary>
        private static readonly List<ShortCutKey> ShortCutKeys = new List<ShortCutKey>
        {
            new ShortCutKey { Key = "F1", Action = "Быстрый товар" },
            new ShortCutKey { Key = "F2", Action = "Поиск по остаткам" },
            new ShortCutKey { Key = "F3", Action = "Отсрочка" },
            new ShortCutKey { Key = "F4", Action = "Новый чек" },
            new ShortCutKey { Key = "F5", Action = "Обновить остатки" },
            new ShortCutKey { Key = "F6", Action = "Аналоги" },
            new ShortCutKey { Key = "F7", Action = "Новый чек по коду уч. маркировке" },
            new ShortCutKey { Key = "F8", Action = "Новый чек по дефектурному акту" },
            new ShortCutKey { Key = "F9", Action = "Оплата текущего чека наличными" },
            new ShortCutKey { Key = "F10", Action = "Открыть мани-бокс" },
            new ShortCutKey { Key = "F11", Action = "Оплата текущего чека картой" },
            new ShortCutKey { Key = "Enter, +", Action = "Добавить выбранный товар в документ" },
            new ShortCutKey { Key = "Ctrl+Enter", Action = "Добавить товар в режиме \"полностью\"" },
            new ShortCutKey { Key = "Ctrl+I", Action = "Информация по товару" },
            new ShortCutKey { Key = "Esc", Action = "Сбросить поиск по остаткам" },
            new ShortCutKey { Key = "Pause", Action = "Выход" },
        };

        private GridControl keysGridControl;
        private GridView keysGridView;

        public ShortCutKeysDetailView()
        {
            InitializeComponent();
        }

        private void ShortCutKeysDetailView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview, set in BaseForm, lets the form see Escape before the focused grid does.
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// The grid is bound to ShortCutKeys, with explicit column captions that stand apart from
        /// the DisplayName attributes. The BeginInit and EndInit calls are paired in reverse order
        /// around all settings, so the view applies them as a single change.
        /// </summary>
        private void InitializeComponent()
        {
            keysGridControl = new GridControl();
            keysGridView = new GridView();
            ((ISupportInitialize)keysGridControl).BeginInit();
            ((ISupportInitialize)keysGridView).BeginInit();
            SuspendLayout();
            keysGridControl.DataSource = ShortCutKeys;
            keysGridControl.Dock = DockStyle.Fill;
            keysGridControl.MainView = keysGridView;
            keysGridView.GridControl = keysGridControl;
            keysGridView.OptionsBehavior.Editable = false;
            keysGridView.OptionsView.ShowGroupPanel = false;
            keysGridView.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = "Key", Caption = "Клавиша", Name = "colKey", VisibleIndex = 0, Width = 110 },
                new GridColumn { FieldName = "Action", Caption = "Действие", Name = "colAction", VisibleIndex = 1, Width = 330 },
            });
            ClientSize = new System.Drawing.Size(460, 440);
            Controls.Add(keysGridControl);
            KeyDown += ShortCutKeysDetailView_KeyDown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Горячие клавиши";
            ((ISupportInitialize)keysGridView).EndInit();
            ((ISupportInitialize)keysGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
