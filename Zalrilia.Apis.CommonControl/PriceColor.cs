/*
 * Holds five display colors for price states (normal, up, down, sustained and hot-track), fixed by
 * the constructor because every property is read-only.
 */
using System.Drawing;


namespace Zalrilia.Apis.CommonControl
{
    public class PriceColor
    {
        private Color m_Normal; 
        private Color m_Up;            
        private Color m_Down;          
        private Color m_Sustained;        
        private Color m_HotTrack;

        public Color Normal
        {
            get { return m_Normal; }
        }
        public Color Up
        {
            get { return m_Up; }
        }
        public Color Down
        {
            get { return m_Down; }
        }
        public Color Sustained
        {
            get { return m_Sustained; }
        }
        public Color HotTrack
        {
            get { return m_HotTrack; }
        }

        /// <summary>
        /// Argument order matters: all five parameters are Color, so swapping two still compiles
        /// but shows the wrong state color.
        /// </summary>
        public PriceColor(Color normal, Color up, Color down, Color sustained,Color hot)
        {
            m_Normal = normal;
            m_Up = up;
            m_Down = down;
            m_Sustained = sustained;
            m_HotTrack = hot;
        }
    }
}
