/*
 * Holds application-wide display and behavior options and persists them as Options.xml inside a
 * folder the caller gives. The static constructor builds one shared instance, exposed through
 * Default. The constructor sets starting values; Load then overwrites them from the file, using a
 * fixed fallback whenever an attribute fails to parse, and Save writes the same element tree back.
 * Quote view and quote list settings live in nested option objects that the constructor creates
 * and callers cannot replace. KeyModifiers, MainPress and DrawLineDockStyle are neither read by
 * Load nor written by Save.
 */
using System;
using System.Linq;
using DevExpress.XtraBars;
using Zalrilia.Apis.Data;
using System.Xml;
using System.IO;
using Zalrilia.Diagnostics;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.CommonControl
{
    public class ApplicationOptions
    {
        /// <summary>
        /// Joined to the caller's folder path by both Load and Save, so the two always address the
        /// same file.
        /// </summary>
        private const string OptionsFileName = "Options.xml";

        private static ApplicationOptions defaultOption;

        public static ApplicationOptions Default
        {
            get { return defaultOption; }
        }

        /// <summary>
        /// Runs once, on first use of the type, so Default is never null.
        /// </summary>
        static ApplicationOptions()
        {
            defaultOption = new ApplicationOptions();
        }

        public ApplicationOptions()
        {
            QuoteView = new QuoteViewOption();
            QuoteView.PricePanelWidth = 250;
            QuoteView.ViewCount = ViewCount.Four;

            QuoteList = new QuoteListOption();

            // Stored as a plain int rather than an enum; Load uses the same 4 as its fallback.
            MdiLayoutMode = 4;
            ToolBarVisible = true;
            ToolBarMode = BarDockStyle.Left;
            StatusBarVisible = true;
            NewsBarVisible = true;

            MouseListWheelMode = Apis.CommonControl.MouseListWheelMode.OnePage;
            ImportExportMode =
                  ImportExportMode.Environment
                | ImportExportMode.QuoteChart
                | ImportExportMode.UserData;
        }

        /// <summary>
        /// filePath is a folder, not a file. If the file is absent nothing changes. Any exception,
        /// such as malformed XML or a required element or attribute that is missing, is logged and
        /// ends reading. Properties assigned before the failure keep their new values and later
        /// ones keep their old values.
        /// </summary>
        public void Load(string filePath)
        {
            string path = Path.Combine(filePath, OptionsFileName);
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched
                // while loading.
                doc.XmlResolver = null;
                try
                {
                    doc.Load(path);
                    // The XmlNode indexer returns null for a missing child element, so the next
                    // member access throws and control jumps to the catch.
                    XmlNode node = doc["configuration"]["Environment"]["Conventional"];
                    int mode = 4;
                    // TryParse sets the out value to 0 on failure, so the fallback has to be
                    // reassigned inside the if. For example, Mode="abc" makes TryParse return
                    // false with mode 0, and the line below resets it to 4.
                    if (!int.TryParse(node["MdiLayout"].Attributes["Mode"].Value, out mode))
                    {
                        mode = 4;
                    }
                    MdiLayoutMode = mode;
                    mode = 1;
                    if (!int.TryParse(node["ToolBar"].Attributes["Mode"].Value, out mode))
                    {
                        mode = 1;
                    }
                    // The cast does no range check, so any integer in the file is accepted as a
                    // dock style.
                    ToolBarMode = (BarDockStyle)mode;
                    bool visible = true;
                    if (!bool.TryParse(node["ToolBar"].Attributes["Visible"].Value, out visible))
                    {
                        visible = true;
                    }
                    ToolBarVisible = visible;
                    visible = true;
                    if (!bool.TryParse(node["StatusBar"].Attributes["Visible"].Value, out visible))
                    {
                        visible = true;
                    }
                    StatusBarVisible = visible;
                    visible = true;
                    // NewsBar is optional. When the element is absent, the && short-circuits,
                    // TryParse is skipped and visible stays true. When the element is present
                    // without its Visible attribute, the code still throws.
                    if (node["NewsBar"] != null && !bool.TryParse(node["NewsBar"].Attributes["Visible"].Value, out visible))
                    {
                        visible = true;
                    }
                    NewsBarVisible = visible;

                    mode = 7;
                    // The value is the integer form of the ImportExportMode combination, exactly
                    // as Save writes it.
                    if (!int.TryParse(doc["configuration"]["Environment"]["ImportExport"].Attributes["Mode"].Value, out mode))
                    {
                        mode = 7;
                    }

                    ImportExportMode = (ImportExportMode)mode;

                    mode = 0;
                    if (!int.TryParse(doc["configuration"]["Environment"]["Mouse"]["ListWheel"].Attributes["Mode"].Value, out mode))
                    {
                        mode = 0;
                    }

                    MouseListWheelMode = (MouseListWheelMode)mode;

                    XmlNode quoteViewNode = doc["configuration"]["QuoteView"];

                    mode = 0;
                    if (!int.TryParse(quoteViewNode.Attributes["OpenMode"].Value, out mode))
                    {
                        mode = 0;
                    }

                    QuoteView.OpenMode = (QuoteViewOpenMode)mode;

                    mode = 250;
                    if (!int.TryParse(quoteViewNode["PricePanel"].Attributes["Width"].Value, out mode))
                    {
                        mode = 250;
                    }

                    QuoteView.PricePanelWidth = mode;
                    bool hided = false;
                    // RelevancePanel is optional; when it is absent, the state stays false.
                    if (quoteViewNode["RelevancePanel"] != null && !bool.TryParse(quoteViewNode["RelevancePanel"].Attributes["HidedState"].Value, out hided))
                    {
                        hided = false;
                    }

                    QuoteView.RelevancePanelState = hided;

                    int viewCount = 4;
                    // When Multinomial is absent, the 4 is cast straight to ViewCount.
                    if (quoteViewNode["Multinomial"] != null && !int.TryParse(quoteViewNode["Multinomial"].Attributes["ViewCount"].Value, out viewCount))
                    {
                        viewCount = 4;
                    }

                    QuoteView.ViewCount = (ViewCount)viewCount;

                    int axisShow = 1;
                    // Unlike the other optional elements, a missing Axis leaves LeftAxis and
                    // RightAxis unassigned, so they keep their current values, which are Rate and
                    // Price on a fresh object.
                    if (quoteViewNode["Axis"] != null)
                    {
                        if (!int.TryParse(quoteViewNode["Axis"].Attributes["LeftShow"].Value, out axisShow))
                        {
                            axisShow = 1;
                        }

                        QuoteView.LeftAxis = (AxisShow)axisShow;
                    }
                    // This reset runs even when Axis is absent, but the value is only used inside
                    // the block.
                    axisShow = 2;
                    if (quoteViewNode["Axis"] != null)
                    {
                        if (!int.TryParse(quoteViewNode["Axis"].Attributes["RightShow"].Value, out axisShow))
                        {
                            axisShow = 2;
                        }

                        QuoteView.RightAxis = (AxisShow)axisShow;
                    }

                    mode = 0;
                    // This is read last, so a failure here leaves every earlier setting already
                    // applied.
                    if (!int.TryParse(doc["configuration"]["QuoteList"].Attributes["FontStyle"].Value, out mode))
                    {
                        mode = 0;
                    }
                    this.QuoteList.FontStyle = (QuoteGridFontStyle)mode;
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so the caller cannot tell that the
                    // load stopped early.
                    Zalrilia.Diagnostics.AddinConsole.FileLog.Write(ex);
                }
            }
        }

        /// <summary>
        /// Builds a fresh document on each call and replaces the file. Unlike Load, it has no
        /// try/catch, so I/O errors such as a missing folder or denied access reach the caller. The
        /// Keyboard, Start and FontsColors elements are written empty, and Load does not read them.
        /// </summary>
        public void Save(string filePath)
        {
            string path = Path.Combine(filePath, OptionsFileName);
            XmlDocument doc = new XmlDocument();
            XmlNode docNode = doc.CreateXmlDeclaration("1.0", null, null);
            doc.AppendChild(docNode);

            XmlNode cofigNode = doc.CreateElement("configuration");
            doc.AppendChild(cofigNode);

            XmlNode environmentNode = doc.CreateElement("Environment");
            cofigNode.AppendChild(environmentNode);

            XmlNode quoteViewNode = doc.CreateElement("QuoteView");
            cofigNode.AppendChild(quoteViewNode);

            XmlNode quoteListNode = doc.CreateElement("QuoteList");
            cofigNode.AppendChild(quoteListNode);

            XmlNode conventionalNode = doc.CreateElement("Conventional");
            environmentNode.AppendChild(conventionalNode);

            XmlNode importExportNode = doc.CreateElement("ImportExport");
            environmentNode.AppendChild(importExportNode);

            XmlNode keyboardNode = doc.CreateElement("Keyboard");
            environmentNode.AppendChild(keyboardNode);

            XmlNode mouseNode = doc.CreateElement("Mouse");
            environmentNode.AppendChild(mouseNode);

            XmlNode startNode = doc.CreateElement("Start");
            environmentNode.AppendChild(startNode);

            XmlNode fontsColorsNode = doc.CreateElement("FontsColors");
            environmentNode.AppendChild(fontsColorsNode);

            XmlNode pricePanelNode = doc.CreateElement("PricePanel");
            quoteViewNode.AppendChild(pricePanelNode);

            XmlNode relevancePanelNode = doc.CreateElement("RelevancePanel");
            quoteViewNode.AppendChild(relevancePanelNode);

            XmlNode mdiLayoutNode = doc.CreateElement("MdiLayout");
            conventionalNode.AppendChild(mdiLayoutNode);

            XmlNode multinomialNode = doc.CreateElement("Multinomial");
            quoteViewNode.AppendChild(multinomialNode);

            XmlNode axisNode = doc.CreateElement("Axis");
            quoteViewNode.AppendChild(axisNode);

            XmlNode toolBarNode = doc.CreateElement("ToolBar");
            conventionalNode.AppendChild(toolBarNode);

            XmlNode statusBarNode = doc.CreateElement("StatusBar");
            conventionalNode.AppendChild(statusBarNode);

            XmlNode newsBarNode = doc.CreateElement("NewsBar");
            conventionalNode.AppendChild(newsBarNode);

            XmlNode listWheelNode = doc.CreateElement("ListWheel");
            mouseNode.AppendChild(listWheelNode);

            XmlAttribute mdiLayoutModeAtt = doc.CreateAttribute("Mode");
            // Concatenating with string.Empty calls ToString. Bools therefore come out as "True"
            // or "False", which bool.TryParse in Load accepts regardless of case.
            mdiLayoutModeAtt.Value = string.Empty + MdiLayoutMode;
            mdiLayoutNode.Attributes.Append(mdiLayoutModeAtt);

            XmlAttribute toolBarModeAtt = doc.CreateAttribute("Mode");
            // Enums are cast to int so the file holds the number that Load's int.TryParse expects,
            // not the enum name.
            toolBarModeAtt.Value = string.Empty + (int)ToolBarMode;
            toolBarNode.Attributes.Append(toolBarModeAtt);

            XmlAttribute toolBarVisibleAtt = doc.CreateAttribute("Visible");
            toolBarVisibleAtt.Value = string.Empty + ToolBarVisible;
            toolBarNode.Attributes.Append(toolBarVisibleAtt);

            XmlAttribute newsBarVisibleAtt = doc.CreateAttribute("Visible");
            newsBarVisibleAtt.Value = string.Empty + NewsBarVisible;
            newsBarNode.Attributes.Append(newsBarVisibleAtt);

            XmlAttribute statusBarVisibleAtt = doc.CreateAttribute("Visible");
            statusBarVisibleAtt.Value = string.Empty + StatusBarVisible;
            statusBarNode.Attributes.Append(statusBarVisibleAtt);

            XmlAttribute importExportModeAtt = doc.CreateAttribute("Mode");
            importExportModeAtt.Value = string.Empty + (int)ImportExportMode;
            importExportNode.Attributes.Append(importExportModeAtt);

            XmlAttribute listWheelModeAtt = doc.CreateAttribute("Mode");
            listWheelModeAtt.Value = string.Empty + (int)MouseListWheelMode;
            listWheelNode.Attributes.Append(listWheelModeAtt);

            XmlAttribute openModeAtt = doc.CreateAttribute("OpenMode");
            openModeAtt.Value = string.Empty + (int)this.QuoteView.OpenMode;
            quoteViewNode.Attributes.Append(openModeAtt);

            XmlAttribute pricePanelWidthAtt = doc.CreateAttribute("Width");
            pricePanelWidthAtt.Value = string.Empty + QuoteView.PricePanelWidth;
            pricePanelNode.Attributes.Append(pricePanelWidthAtt);

            XmlAttribute relevanceWidthAtt = doc.CreateAttribute("HidedState");
            relevanceWidthAtt.Value = string.Empty + QuoteView.RelevancePanelState;
            relevancePanelNode.Attributes.Append(relevanceWidthAtt);

            XmlAttribute viewCountAtt = doc.CreateAttribute("ViewCount");
            viewCountAtt.Value = string.Empty + (int)QuoteView.ViewCount;
            multinomialNode.Attributes.Append(viewCountAtt);

            XmlAttribute leftAxisAtt = doc.CreateAttribute("LeftShow");
            leftAxisAtt.Value = string.Empty + (int)QuoteView.LeftAxis;
            axisNode.Attributes.Append(leftAxisAtt);

            XmlAttribute rightAxisAtt = doc.CreateAttribute("RightShow");
            rightAxisAtt.Value = string.Empty + (int)QuoteView.RightAxis;
            axisNode.Attributes.Append(rightAxisAtt);

            XmlAttribute fontStyleAtt = doc.CreateAttribute("FontStyle");
            fontStyleAtt.Value = string.Empty + (int)this.QuoteList.FontStyle;
            quoteListNode.Attributes.Append(fontStyleAtt);

            doc.Save(path);
        }

        public int MdiLayoutMode { get; set; }

        public BarDockStyle ToolBarMode { get; set; }

        public bool ToolBarVisible { get; set; }

        public bool StatusBarVisible { get; set; }

        public bool NewsBarVisible { get; set; }

        public ImportExportMode ImportExportMode { get; set; }

        public MouseListWheelMode MouseListWheelMode { get; set; }

        /// <summary>
        /// Modifier keys of the main-window hot key, as the int of KeyModifiers; 0 is none.
        /// </summary>
        public int KeyModifiers { get; set; }

        /// <summary>
        /// Key of the main-window hot key, as the int of Keys.
        /// </summary>
        public int MainPress { get; set; }

        /// <summary>
        /// The private setter keeps the object created in the constructor, and Load writes into it
        /// rather than replacing it.
        /// </summary>
        public QuoteViewOption QuoteView { get; private set; }

        public QuoteListOption QuoteList { get; private set; }
    }

    /// <summary>
    /// The internal constructor lets only this assembly create instances. Only the axes get
    /// defaults here; ApplicationOptions sets PricePanelWidth and ViewCount afterwards.
    /// </summary>
    public class QuoteViewOption
    {
        internal QuoteViewOption()
        {
            LeftAxis = AxisShow.Rate;
            RightAxis = AxisShow.Price;
        }

        public QuoteViewOpenMode OpenMode
        {
            get;
            set;
        }

        public int PricePanelWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Not persisted: this value resets to its default on each run.
        /// </summary>
        public BarDockStyle DrawLineDockStyle { get; set; }

        public ViewCount ViewCount { get; set; }

        /// <summary>
        /// Stored in the file as the HidedState attribute of RelevancePanel.
        /// </summary>
        public bool RelevancePanelState { get; set; }

        public AxisShow LeftAxis { get; set; }

        public AxisShow RightAxis { get; set; }
    }

    /// <summary>
    /// FontStyle is the only setting; the internal constructor limits creation to this assembly.
    /// </summary>
    public class QuoteListOption
    {
        internal QuoteListOption()
        {
        }
        public QuoteGridFontStyle FontStyle { get; set; }
    }
}
