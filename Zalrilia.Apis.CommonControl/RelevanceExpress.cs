/*
 * Describes one way of finding related goods: a display name, an expression kind and its text, all
 * set once in the constructor. ToString returns the name, so a list control shows it.
 */
namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 一种关联品种的取法, shown by its name.
    /// </summary>
    public class RelevanceExpress
    {
        public RelevanceExpress(string name, RelevanceExpressType expressType, string expression)
        {
            this.Name = name;
            this.ExpressType = expressType;
            this.Expression = expression;
        }

        public string Name { get; private set; }

        public RelevanceExpressType ExpressType { get; private set; }

        /// <summary>
        /// Read according to ExpressType: a goods filter, a goods code, or a custom plate code.
        /// </summary>
        public string Expression { get; private set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
