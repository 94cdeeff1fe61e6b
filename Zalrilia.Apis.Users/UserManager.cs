/*
 * Keeps per-user settings files in a folder under the program directory and provides the dialogs
 * that edit them. LoadUserConfig and SaveUserConfig read or write the options, custom plates,
 * category menu and list column headers of the selected user; with no user selected, the Users
 * folder itself is used. Custom plates live in QuoteCategoryManager.CustomPlate and the column
 * headers in a local dictionary. The dialogs save their part on OK, and most then raise a change
 * event. Every plate change goes through OnCustomPlateChanged, which rebuilds the self-select
 * table cache before notifying.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 用户管理: 用户与选定用户, 用户的配置目录与其中的配置文件
    /// </summary>
    public static class UserManager
    {
        /// <summary>
        /// 自选股板块代码
        /// </summary>
        private const string CustomGoodsPlate = "ZXG";

        /// <summary>
        /// Holds the known users and the selected one; the selected user decides
        /// UserConfigDirectory.
        /// </summary>
        private static readonly UserList m_Users = new UserList();

        /// <summary>
        /// 各品种类别的列表抬头
        /// </summary>
        private static readonly Dictionary<QuoteCategory, Collection<QuoteCategoryDetail>> m_CategoryDetails = new Dictionary<QuoteCategory, Collection<QuoteCategoryDetail>>();

        /// <summary>
        /// 自定义板块(自选股)改变
        /// </summary>
        public static event EventHandler CustomPlateChanged;

        /// <summary>
        /// 静态指标的选择改变
        /// </summary>
        public static event EventHandler CustomStaticIndexChanged;

        /// <summary>
        /// 用户选项改变
        /// </summary>
        public static event EventHandler UserOptionsChanged;

        /// <summary>
        /// 用户
        /// </summary>
        public static UserList Users
        {
            get { return m_Users; }
        }

        /// <summary>
        /// 修改密码的服务器, 没有时为 null
        /// </summary>
        public static ServerInfo PasswordServer { get; set; }

        /// <summary>
        /// 当前用户的配置目录, 用户配置文件(ConfigFiles)都在此目录下: 程序目录下 Users\用户名
        /// </summary>
        public static string UserConfigDirectory
        {
            get
            {
                string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Users");
                // With no selected user the Users root itself is returned; for user "a" the path
                // is BaseDirectory\Users\a.
                return m_Users.Selected == null ? root : Path.Combine(root, m_Users.Selected.UserName);
            }
        }

        /// <summary>
        /// 读取当前用户的配置: 选项, 自定义板块, 分类菜单, 列表抬头
        /// </summary>
        public static void LoadUserConfig()
        {
            string directory = UserConfigDirectory;
            // CreateDirectory does nothing when the folder already exists, so the first load
            // creates it and later loads reuse it.
            Directory.CreateDirectory(directory);
            ApplicationOptions.Default.Load(directory);
            // Loading the plates also raises CustomPlateChanged and rebuilds the self-select
            // cache.
            LoadUserCustomPlate(directory);
            LoadMarketCategory(Path.Combine(directory, ConfigFiles.MarketCategory));
            // The headers are cleared before reading, so a user without the file starts with none
            // saved.
            LoadQuoteCategoryDetail(Path.Combine(directory, ConfigFiles.QuoteCategoryDetail));
        }

        /// <summary>
        /// 保存当前用户的配置
        /// </summary>
        public static void SaveUserConfig()
        {
            string directory = UserConfigDirectory;
            Directory.CreateDirectory(directory);
            ApplicationOptions.Default.Save(directory);
            // Writes no plate file when no plate collection has been loaded.
            SaveUserCustomPlate(directory);
            SaveMarketCategory(Path.Combine(directory, ConfigFiles.MarketCategory));
            SaveQuoteCategoryDetail(Path.Combine(directory, ConfigFiles.QuoteCategoryDetail));
        }

        /// <summary>
        /// 设置分类菜单栏; 确定后保存到用户的 MarketCategory.xml
        /// </summary>
        public static void ShowQuoteNavigate(IWin32Window owner)
        {
            using (SetQuoteNavigateForm form = new SetQuoteNavigateForm())
            {
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    // On OK the current CategoryMenuManager list is written out; on cancel nothing
                    // is saved.
                    Directory.CreateDirectory(UserConfigDirectory);
                    SaveMarketCategory(Path.Combine(UserConfigDirectory, ConfigFiles.MarketCategory));
                }
            }
        }

        /// <summary>
        /// 保存品种类别的列表抬头到用户的 QuoteCategoryDetail.xml
        /// </summary>
        public static void SaveUseQuoteCategoryDetailColumn(QuoteCategory category, Collection<QuoteCategoryDetail> details)
        {
            // The collection is stored as given and replaces any earlier one for the category;
            // then every category is rewritten to the file.
            m_CategoryDetails[category] = details;
            Directory.CreateDirectory(UserConfigDirectory);
            SaveQuoteCategoryDetail(Path.Combine(UserConfigDirectory, ConfigFiles.QuoteCategoryDetail));
        }

        /// <summary>
        /// 品种类别的列表抬头, 没有设置时为 null
        /// </summary>
        public static Collection<QuoteCategoryDetail> GetQuoteCategoryDetailColumn(QuoteCategory category)
        {
            Collection<QuoteCategoryDetail> details;
            // Null when no headers were saved or loaded for the category.
            return m_CategoryDetails.TryGetValue(category, out details) ? details : null;
        }

        /// <summary>
        /// The user's category tabs replace the default ones when the file exists.
        /// </summary>
        private static void LoadMarketCategory(string path)
        {
            // Without the file the existing menu list is kept; with it, the list is cleared and
            // rebuilt in file order.
            if (!File.Exists(path))
            {
                return;
            }
            CategoryMenuManager.lstCategoryMenuData.Clear();
            foreach (XElement element in XDocument.Load(path).Root.Elements("Category"))
            {
                CategoryMenuData data = ReadCategory(element);
                // Only one level of nesting is read: Category children become submenus, and deeper
                // elements are ignored.
                foreach (XElement sub in element.Elements("Category"))
                {
                    // The submenu list is created on the first child only, so a category without
                    // children keeps a null list.
                    if (data.lstSubCateMenuData == null)
                    {
                        data.lstSubCateMenuData = new Collection<CategoryMenuData>();
                    }
                    data.lstSubCateMenuData.Add(ReadCategory(sub));
                }
                CategoryMenuManager.lstCategoryMenuData.Add(data);
            }
        }

        private static CategoryMenuData ReadCategory(XElement element)
        {
            CategoryMenuData data = new CategoryMenuData();
            data.strModeCode = (string)element.Attribute("Code");
            data.strModeName = (string)element.Attribute("Name");
            data.strSortFiler = (string)element.Attribute("Filter");
            // A missing Visible attribute means visible; missing Code, Name or Filter attributes
            // give null strings.
            data.Visible = (bool?)element.Attribute("Visible") ?? true;
            return data;
        }

        private static void SaveMarketCategory(string path)
        {
            XElement root = new XElement("MarketCategory");
            foreach (CategoryMenuData data in CategoryMenuManager.lstCategoryMenuData)
            {
                XElement element = WriteCategory(data);
                if (data.lstSubCateMenuData != null)
                {
                    foreach (CategoryMenuData sub in data.lstSubCateMenuData)
                    {
                        element.Add(WriteCategory(sub));
                    }
                }
                root.Add(element);
            }
            // The whole file is rewritten on each save.
            new XDocument(root).Save(path);
        }

        private static XElement WriteCategory(CategoryMenuData data)
        {
            // Null strings are written as empty attributes, so a null code reads back as an empty
            // string rather than null.
            return new XElement("Category",
                new XAttribute("Code", data.strModeCode ?? string.Empty),
                new XAttribute("Name", data.strModeName ?? string.Empty),
                new XAttribute("Filter", data.strSortFiler ?? string.Empty),
                new XAttribute("Visible", data.Visible));
        }

        private static void LoadQuoteCategoryDetail(string path)
        {
            // Cleared even when the file is missing, so the headers of a previous user never carry
            // over.
            m_CategoryDetails.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            foreach (XElement element in XDocument.Load(path).Root.Elements("Category"))
            {
                Collection<QuoteCategoryDetail> details = new Collection<QuoteCategoryDetail>();
                foreach (XElement column in element.Elements("Column"))
                {
                    // Each Column needs FieldName, Width and Visible; the explicit int and bool
                    // casts throw when an attribute is missing or malformed.
                    details.Add(new QuoteCategoryDetail((string)column.Attribute("FieldName"), (int)column.Attribute("Width"), (bool)column.Attribute("Visible")));
                }
                // Name must be a QuoteCategory member name, as SaveQuoteCategoryDetail writes it,
                // or Enum.Parse throws. If a name repeats, the last element wins.
                m_CategoryDetails[(QuoteCategory)Enum.Parse(typeof(QuoteCategory), (string)element.Attribute("Name"))] = details;
            }
        }

        private static void SaveQuoteCategoryDetail(string path)
        {
            XElement root = new XElement("QuoteCategoryDetail");
            foreach (KeyValuePair<QuoteCategory, Collection<QuoteCategoryDetail>> pair in m_CategoryDetails)
            {
                // The key is written by its enum name so LoadQuoteCategoryDetail can parse it
                // back.
                XElement element = new XElement("Category", new XAttribute("Name", pair.Key.ToString()));
                foreach (QuoteCategoryDetail detail in pair.Value)
                {
                    element.Add(new XElement("Column",
                        new XAttribute("FieldName", detail.FieldName),
                        new XAttribute("Width", detail.Width),
                        new XAttribute("Visible", detail.Visible)));
                }
                root.Add(element);
            }
            new XDocument(root).Save(path);
        }

        /// <summary>
        /// 从配置目录读取用户的自定义板块; 总有自选股板块
        /// </summary>
        /// <param name="directory">配置目录</param>
        public static void LoadUserCustomPlate(string directory)
        {
            // A fresh collection is built, so the previous user's plates are replaced, not merged.
            PlateCollection plates = new PlateCollection();
            string path = Path.Combine(directory, ConfigFiles.CustomPlate);
            if (File.Exists(path))
            {
                foreach (XElement element in XDocument.Load(path).Root.Elements("Plate"))
                {
                    Plate plate = new Plate((string)element.Attribute("Code"), (string)element.Attribute("Name"));
                    foreach (XElement goods in element.Elements("Goods"))
                    {
                        // Each goods is stored as exchange and code only.
                        plate.Goods.Add(new Goods((string)goods.Attribute("Exchange"), (string)goods.Attribute("Code")));
                    }
                    plates.Add(plate);
                }
            }
            // When the file lacks the self-select plate, or there is no file, the plate is put
            // first, so ZXG exists after every load.
            if (!plates.Contains(CustomGoodsPlate))
            {
                plates.Insert(0, new Plate(CustomGoodsPlate, "自选股"));
            }
            QuoteCategoryManager.CustomPlate = plates;
            // Raising the change here also rebuilds the self-select cache.
            OnCustomPlateChanged();
        }

        private static void SaveUserCustomPlate(string directory)
        {
            // Before any plates are loaded there is nothing to write, and an existing file is left
            // as it is.
            if (QuoteCategoryManager.CustomPlate == null)
            {
                return;
            }
            XElement root = new XElement("CustomPlate");
            foreach (Plate plate in QuoteCategoryManager.CustomPlate)
            {
                XElement element = new XElement("Plate", new XAttribute("Code", plate.Code), new XAttribute("Name", plate.Name));
                foreach (GoodsBase goods in plate.Goods)
                {
                    element.Add(new XElement("Goods", new XAttribute("Exchange", goods.ExchangeCode), new XAttribute("Code", goods.GoodsCode)));
                }
                root.Add(element);
            }
            // Uses the same file name that LoadUserCustomPlate reads.
            new XDocument(root).Save(Path.Combine(directory, ConfigFiles.CustomPlate));
        }

        /// <summary>
        /// 添加到自选股
        /// </summary>
        public static void AddCustomGoods(QuoteGoods goods, IWin32Window owner)
        {
            // The owner is not used: the goods goes straight into the self-select plate, with no
            // dialog.
            ChangeCustomGoods(CustomGoodsPlate, OperateType.AddGood, goods);
        }

        /// <summary>
        /// 从自选股删除
        /// </summary>
        public static void RemoveCustomGoods(QuoteGoods goods, IWin32Window owner)
        {
            ChangeCustomGoods(CustomGoodsPlate, OperateType.RemoveGood, goods);
        }

        /// <summary>
        /// 品种是否在某个自定义板块中
        /// </summary>
        public static bool IsExitGoodsPlate(QuoteGoods goods)
        {
            if (QuoteCategoryManager.CustomPlate != null)
            {
                foreach (Plate plate in QuoteCategoryManager.CustomPlate)
                {
                    // True as soon as any plate holds the goods, not only the self-select plate.
                    if (plate.Goods.Contains(goods))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 选择自定义板块, 把品种加入或移出该板块. Removing offers only the plates that hold the
        /// goods.
        /// </summary>
        public static void ShowCustomChooseToPlate(IWin32Window owner, OperateType operate, QuoteGoods goods)
        {
            if (QuoteCategoryManager.CustomPlate == null)
            {
                return;
            }
            using (Form form = new Form())
            {
                ListBox lstPlate = new ListBox();
                Button btnOK = new Button();
                Button btnCancel = new Button();
                lstPlate.DisplayMember = "Name";
                lstPlate.SetBounds(12, 12, 200, 160);
                foreach (Plate plate in QuoteCategoryManager.CustomPlate)
                {
                    // For adding, every plate is listed, including plates that already hold the
                    // goods; ChangeCustomGoods then leaves those unchanged.
                    if (operate != OperateType.RemoveGood || plate.Goods.Contains(goods))
                    {
                        lstPlate.Items.Add(plate);
                    }
                }
                // The first plate is preselected, so OK without a click acts on it; an empty list
                // leaves nothing selected.
                if (lstPlate.Items.Count > 0)
                {
                    lstPlate.SelectedIndex = 0;
                }
                btnOK.Text = "确定";
                btnOK.DialogResult = DialogResult.OK;
                btnOK.SetBounds(56, 180, 75, 23);
                btnCancel.Text = "取消";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.SetBounds(137, 180, 75, 23);
                form.Controls.AddRange(new Control[] { lstPlate, btnOK, btnCancel });
                form.AcceptButton = btnOK;
                form.CancelButton = btnCancel;
                form.ClientSize = new System.Drawing.Size(224, 215);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Text = operate == OperateType.RemoveGood ? "删除自选股" : "添加自选股";
                // The selection is checked because an empty list still allows OK with no plate.
                if (form.ShowDialog(owner) == DialogResult.OK && lstPlate.SelectedItem != null)
                {
                    // The plate's code, not its name, picks the target in ChangeCustomGoods.
                    ChangeCustomGoods(((Plate)lstPlate.SelectedItem).Code, operate, goods);
                }
            }
        }

        /// <summary>
        /// Adds the goods to the end of the plate or removes it, then saves the plates and tells
        /// the lists. Adding a goods the plate holds, or removing one it lacks, changes nothing.
        /// </summary>
        private static void ChangeCustomGoods(string code, OperateType operate, QuoteGoods goods)
        {
            // An unknown plate code does nothing: no save and no event.
            if (QuoteCategoryManager.CustomPlate == null || !QuoteCategoryManager.CustomPlate.Contains(code))
            {
                return;
            }
            Collection<GoodsBase> plateGoods = QuoteCategoryManager.CustomPlate[code].Goods;
            // A non-negative index means the plate already holds an equal goods.
            int index = plateGoods.IndexOf(goods);
            if (operate == OperateType.AddGood && index < 0)
            {
                // A new Goods with only the exchange and code is stored instead of the passed
                // QuoteGoods, matching what the file keeps.
                plateGoods.Add(new Goods(goods.ExchangeCode, goods.GoodsCode));
            }
            else if (operate == OperateType.RemoveGood && index > -1)
            {
                plateGoods.RemoveAt(index);
            }
            else
            {
                // With no change there is no save and no event.
                return;
            }
            // Each change is written at once and then announced, so listeners see the saved state.
            Directory.CreateDirectory(UserConfigDirectory);
            SaveUserCustomPlate(UserConfigDirectory);
            OnCustomPlateChanged();
        }

        /// <summary>
        /// 选项: 列表字体、打开行情图的方式、多图个数; 确定后保存并通知
        /// </summary>
        public static void ShowOptionDialog(IWin32Window owner)
        {
            ApplicationOptions options = ApplicationOptions.Default;
            using (Form form = new Form())
            {
                // The list position is read from the enum and cast back to it, so the item order
                // must follow the enum's numbering from 0.
                ComboBox cmbFont = NewChoice(form, 0, "列表字体", new string[] { "标准字体", "大字体", "特大字体" }, (int)options.QuoteList.FontStyle);
                ComboBox cmbOpen = NewChoice(form, 1, "打开行情图", new string[] { "替换当前窗口", "新窗口" }, (int)options.QuoteView.OpenMode);
                // ViewCount maps by position: Nine to 2, Six to 1, and anything else to 0, meaning
                // 4 charts. The array used on OK maps back the same way.
                ComboBox cmbCount = NewChoice(form, 2, "多图个数", new string[] { "4", "6", "9" }, options.QuoteView.ViewCount == ViewCount.Nine ? 2 : (options.QuoteView.ViewCount == ViewCount.Six ? 1 : 0));
                // The main window applies layout modes 0, 1, 2 and 4 and toolbars docked left, top
                // or right when the options change.
                int[] layoutModes = new int[] { 0, 1, 2, 4 };
                // A layout mode outside the list gives -1 from IndexOf, which NewChoice clamps to
                // the first item, cascade.
                ComboBox cmbLayout = NewChoice(form, 3, "窗口排列", new string[] { "层叠", "水平平铺", "垂直平铺", "标签页" }, Array.IndexOf(layoutModes, options.MdiLayoutMode));
                BarDockStyle[] toolBarModes = new BarDockStyle[] { BarDockStyle.Left, BarDockStyle.Top, BarDockStyle.Right };
                ComboBox cmbToolBar = NewChoice(form, 4, "工具栏位置", new string[] { "左边", "上边", "右边" }, Array.IndexOf(toolBarModes, options.ToolBarMode));
                ComboBox cmbToolBarVisible = NewChoice(form, 5, "工具栏", new string[] { "显示", "隐藏" }, options.ToolBarVisible ? 0 : 1);
                ComboBox cmbStatusBarVisible = NewChoice(form, 6, "状态栏", new string[] { "显示", "隐藏" }, options.StatusBarVisible ? 0 : 1);
                // Nothing changes on cancel; on OK every choice is written back, including
                // unchanged ones.
                if (ShowDialog(form, owner, "选项") == DialogResult.OK)
                {
                    options.QuoteList.FontStyle = (QuoteGridFontStyle)cmbFont.SelectedIndex;
                    options.QuoteView.OpenMode = (QuoteViewOpenMode)cmbOpen.SelectedIndex;
                    options.QuoteView.ViewCount = new ViewCount[] { ViewCount.Four, ViewCount.Six, ViewCount.Nine }[cmbCount.SelectedIndex];
                    options.MdiLayoutMode = layoutModes[cmbLayout.SelectedIndex];
                    options.ToolBarMode = toolBarModes[cmbToolBar.SelectedIndex];
                    options.ToolBarVisible = cmbToolBarVisible.SelectedIndex == 0;
                    options.StatusBarVisible = cmbStatusBarVisible.SelectedIndex == 0;
                    Directory.CreateDirectory(UserConfigDirectory);
                    // The options are saved to the user's folder before UserOptionsChanged is
                    // raised with a null sender.
                    options.Save(UserConfigDirectory);
                    if (UserOptionsChanged != null)
                    {
                        UserOptionsChanged(null, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 静态指标设置: 在状态栏显示哪些指标. listPath lists the indices that can be shown as
        /// &lt;StaticIndex&gt;&lt;Goods Exchange="" Code="" Name="" /&gt;...&lt;/StaticIndex&gt;; the ones
        /// chosen are saved in the same form to the user's CustomStaticIndex.xml (all are shown
        /// while the user has not chosen).
        /// </summary>
        public static void ShowCustomStaticIndexDialog(IWin32Window owner, string listPath)
        {
            if (!File.Exists(listPath))
            {
                // Without the list file the dialog is not shown, and the user file is left
                // untouched.
                MessageDialog.Show(owner, "没有可设置的静态指标.", "静态指标设置");
                return;
            }
            string userPath = Path.Combine(UserConfigDirectory, ConfigFiles.CustomStaticIndex);
            // The list file must have a root element. Its Goods children keep their order, so each
            // checked position maps back to one of them.
            List<XElement> indices = new List<XElement>(XDocument.Load(listPath).Root.Elements("Goods"));
            // Null means the user never chose, which differs from an empty choice: null checks
            // every index, while an empty file checks none.
            HashSet<string> chosen = null;
            if (File.Exists(userPath))
            {
                chosen = new HashSet<string>();
                foreach (XElement item in XDocument.Load(userPath).Root.Elements("Goods"))
                {
                    // Entries are keyed as exchange, a space, then code: exchange X with code 1
                    // gives "X 1".
                    chosen.Add((string)item.Attribute("Exchange") + " " + (string)item.Attribute("Code"));
                }
            }
            using (Form form = new Form())
            {
                CheckedListBox lstIndex = new CheckedListBox();
                lstIndex.CheckOnClick = true;
                lstIndex.SetBounds(12, 12, 286, 150);
                foreach (XElement item in indices)
                {
                    string key = (string)item.Attribute("Exchange") + " " + (string)item.Attribute("Code");
                    // An item without a Name shows its key. An index is checked when there is no
                    // user file or the file lists it.
                    lstIndex.Items.Add((string)item.Attribute("Name") ?? key, chosen == null || chosen.Contains(key));
                }
                form.Controls.Add(lstIndex);
                if (ShowDialog(form, owner, "静态指标设置") == DialogResult.OK)
                {
                    XElement root = new XElement("StaticIndex");
                    foreach (int index in lstIndex.CheckedIndices)
                    {
                        // The chosen Goods elements are copied whole, so the user file keeps the
                        // list's attributes, Name included.
                        root.Add(new XElement(indices[index]));
                    }
                    Directory.CreateDirectory(UserConfigDirectory);
                    new XDocument(root).Save(userPath);
                    if (CustomStaticIndexChanged != null)
                    {
                        CustomStaticIndexChanged(null, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 自定义板块: 新建、改名、删除板块(自选股不能删除); 确定后保存并通知
        /// </summary>
        public static void ShowCustomPlateDialog(IWin32Window owner)
        {
            if (QuoteCategoryManager.CustomPlate == null)
            {
                return;
            }
            // The dialog edits a copy of the plate list, so cancel leaves the live plates
            // untouched; the goods objects are shared, not copied.
            PlateCollection plates = new PlateCollection();
            foreach (Plate plate in QuoteCategoryManager.CustomPlate)
            {
                Plate copy = new Plate(plate.Code, plate.Name);
                foreach (GoodsBase goods in plate.Goods)
                {
                    copy.Goods.Add(goods);
                }
                plates.Add(copy);
            }
            using (Form form = new Form())
            {
                ListBox lstPlate = new ListBox();
                TextBox txtName = new TextBox();
                Button btnAdd = new Button();
                Button btnRename = new Button();
                Button btnDelete = new Button();
                lstPlate.DisplayMember = "Name";
                lstPlate.SetBounds(12, 12, 180, 150);
                txtName.SetBounds(198, 12, 100, 21);
                btnAdd.SetBounds(198, 39, 100, 23);
                btnAdd.Text = "新建";
                btnRename.SetBounds(198, 68, 100, 23);
                btnRename.Text = "改名";
                btnDelete.SetBounds(198, 97, 100, 23);
                btnDelete.Text = "删除";
                foreach (Plate plate in plates)
                {
                    lstPlate.Items.Add(plate);
                }
                btnAdd.Click += delegate
                {
                    int number = 1;
                    // The first unused number is taken: after P2 is deleted from P1..P3, the next
                    // new plate is P2 again.
                    while (plates.Contains("P" + number))
                    {
                        number++;
                    }
                    // An empty name box gives a default name with the same number, such as 板块2 for
                    // P2.
                    Plate plate = new Plate("P" + number, txtName.Text.Trim().Length > 0 ? txtName.Text.Trim() : "板块" + number);
                    plates.Add(plate);
                    lstPlate.Items.Add(plate);
                };
                btnRename.Click += delegate
                {
                    Plate plate = lstPlate.SelectedItem as Plate;
                    if (plate != null && txtName.Text.Trim().Length > 0)
                    {
                        plate.Name = txtName.Text.Trim();
                        // Reassigning the item makes the ListBox show the new name.
                        lstPlate.Items[lstPlate.SelectedIndex] = plate;
                    }
                };
                btnDelete.Click += delegate
                {
                    Plate plate = lstPlate.SelectedItem as Plate;
                    // The self-select plate can be renamed but never deleted.
                    if (plate != null && plate.Code != CustomGoodsPlate)
                    {
                        plates.Remove(plate);
                        lstPlate.Items.Remove(plate);
                    }
                };
                form.Controls.AddRange(new Control[] { lstPlate, txtName, btnAdd, btnRename, btnDelete });
                if (ShowDialog(form, owner, "自定义板块") == DialogResult.OK)
                {
                    // On OK the edited copy replaces the live plates; then it is saved and
                    // announced.
                    QuoteCategoryManager.CustomPlate = plates;
                    Directory.CreateDirectory(UserConfigDirectory);
                    SaveUserCustomPlate(UserConfigDirectory);
                    OnCustomPlateChanged();
                }
            }
        }

        private static ComboBox NewChoice(Form form, int row, string caption, string[] items, int selected)
        {
            Label label = new Label();
            ComboBox choice = new ComboBox();
            label.Text = caption;
            // Rows are 29 pixels apart: the label of row 3 sits at y = 15 + 87 = 102.
            label.SetBounds(12, 15 + (row * 29), 90, 16);
            choice.DropDownStyle = ComboBoxStyle.DropDownList;
            choice.Items.AddRange(items);
            // The preset is clamped to the item range, so a negative or too large index selects
            // the nearest end.
            choice.SelectedIndex = Math.Max(0, Math.Min(selected, items.Length - 1));
            choice.SetBounds(108, 12 + (row * 29), 190, 21);
            form.Controls.Add(label);
            form.Controls.Add(choice);
            return choice;
        }

        /// <summary>
        /// Adds OK and Cancel under the dialog's controls and shows it modally.
        /// </summary>
        private static DialogResult ShowDialog(Form form, IWin32Window owner, string text)
        {
            Button btnOK = new Button();
            Button btnCancel = new Button();
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            // The buttons go under the lowest control.
            int top = 172;
            // Buttons never sit above y = 172. In the options dialog the lowest combo box ends at
            // 12 + 6 × 29 + 21 = 207, so its buttons go at 217.
            foreach (Control control in form.Controls)
            {
                top = Math.Max(top, control.Bottom + 10);
            }
            btnOK.SetBounds(142, top, 75, 23);
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(223, top, 75, 23);
            form.Controls.AddRange(new Control[] { btnOK, btnCancel });
            form.AcceptButton = btnOK;
            form.CancelButton = btnCancel;
            // The client area is 35 pixels taller than the button row, leaving 12 pixels under the
            // 23-pixel buttons.
            form.ClientSize = new System.Drawing.Size(310, top + 35);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = text;
            return form.ShowDialog(owner);
        }

        /// <summary>
        /// 自选品种表: the goods table's rows of the self-select plate, as Caches.MemoryData[ZiXuan].
        /// </summary>
        internal static void FillSelfSelectCache()
        {
            System.Data.DataTable goodsTable;
            // Without the goods table in the cache nothing is built, and any earlier self-select
            // table stays.
            if (Caches.MemoryData.TryGetValue(MemoryCacheType.AdvQuote, out goodsTable))
            {
                // Clone copies only the columns, so the new table gets the goods table's schema
                // and holds just the self-select rows.
                System.Data.DataTable selfSelect = goodsTable.Clone();
                foreach (System.Data.DataRow row in QuoteCategoryManager.SelectCustomPlateGoods(CustomGoodsPlate))
                {
                    selfSelect.ImportRow(row);
                }
                // The whole entry is replaced on each rebuild.
                Caches.MemoryData[MemoryCacheType.ZiXuan] = selfSelect;
            }
        }

        private static void OnCustomPlateChanged()
        {
            // The cache is rebuilt before the event, so handlers read the new self-select table.
            FillSelfSelectCache();
            if (CustomPlateChanged != null)
            {
                CustomPlateChanged(null, EventArgs.Empty);
            }
        }
    }
}
