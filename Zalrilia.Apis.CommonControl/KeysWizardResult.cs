namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 键盘精灵的选择结果: 商品时 Value 为交易所、Value2 为商品代码; 板块时 Value 为板块代码
    /// </summary>
    public class KeysWizardResult
    {
        private bool m_HasResult;
        private KeysWizardFilters m_Type;
        private string m_Value;
        private string m_Value2;
        private string m_Name;

        public KeysWizardResult()
        {
        }

        public KeysWizardResult(KeysWizardFilters type, string value, string value2, string name)
        {
            this.m_HasResult = true;
            this.m_Type = type;
            this.m_Value = value;
            this.m_Value2 = value2;
            this.m_Name = name;
        }

        /// <summary>
        /// 是否选定了一项
        /// </summary>
        public bool HasResult
        {
            get { return this.m_HasResult; }
        }

        public KeysWizardFilters Type
        {
            get { return this.m_Type; }
        }

        public string Value
        {
            get { return this.m_Value; }
        }

        public string Value2
        {
            get { return this.m_Value2; }
        }

        /// <summary>
        /// 名称(精灵列表中显示)
        /// </summary>
        public string Name
        {
            get { return this.m_Name; }
        }
    }
}
