using System;
using System.Collections.Generic;

namespace ZoomControlWPF.Highlight
{
    /// <summary>
    /// Builds the lookup table for highlight mode: every grey level within Threshold of a map
    /// item's level shows that item's colour, all others stay grey. Where items overlap, the
    /// nearest level wins, and of two as near the one added last.
    /// </summary>
    public class HighlightHelper
    {
        private const int LUT_SIZE = 256;

        private readonly List<HighlightMapItem> m_HighlightMap = new List<HighlightMapItem>();
        private byte[] m_LutArray;

        public HighlightHelper()
        {
            BuildHighlightLut();
        }

        /// <summary>
        /// The grey levels picked so far and their colours.
        /// </summary>
        public List<HighlightMapItem> HighlightMap
        {
            get { return m_HighlightMap; }
        }

        /// <summary>
        /// How many grey levels either side of an item's level take its colour.
        /// </summary>
        public long Threshold { get; set; }

        /// <summary>
        /// The table for ColorizeEffect.SetLUTValues: 256 entries of four bytes, B, G, R, A.
        /// </summary>
        public byte[] LutArray
        {
            get { return m_LutArray; }
        }

        /// <summary>
        /// Forgets the picked levels and goes back to the plain grey table.
        /// </summary>
        public void Initialize()
        {
            m_HighlightMap.Clear();
            BuildHighlightLut();
        }

        /// <summary>
        /// Rebuilds LutArray from HighlightMap and Threshold.
        /// </summary>
        public void BuildHighlightLut()
        {
            byte[] lut = new byte[LUT_SIZE * 4];
            for (int level = 0; level < LUT_SIZE; level++)
            {
                HighlightMapItem nearest = null;
                long nearestDistance = 0;
                foreach (HighlightMapItem item in m_HighlightMap)
                {
                    long distance = Math.Abs(level - item.GreyLevel);
                    if (distance <= Threshold && (nearest == null || distance <= nearestDistance))
                    {
                        nearest = item;
                        nearestDistance = distance;
                    }
                }

                int offset = level * 4;
                if (nearest != null)
                {
                    lut[offset] = nearest.Color.B;
                    lut[offset + 1] = nearest.Color.G;
                    lut[offset + 2] = nearest.Color.R;
                }
                else
                {
                    lut[offset] = (byte)level;
                    lut[offset + 1] = (byte)level;
                    lut[offset + 2] = (byte)level;
                }
                lut[offset + 3] = 255;
            }
            m_LutArray = lut;
        }
    }
}
