/*
 * Shared read-only background colours, which the comments group into grid cell colours and column
 * header colours.
 */
using System.Drawing;

namespace CalvoNor
{
    public class class_const
    {
        // セルの色
        public static readonly Color cl_number = Color.Gainsboro;
        public static readonly Color cl_item = Color.White;
        public static readonly Color cl_input = Color.LightYellow;
        public static readonly Color cl_refer = Color.Honeydew;

        // ヘッダの色
        public static readonly Color cl_TR_header = Color.LightSteelBlue;
        public static readonly Color cl_RP_header = Color.LightSkyBlue;
        /// <summary>
        /// The three PaleTurquoise header colours are separate fields, so each can be recoloured
        /// without changing the others.
        /// </summary>
        public static readonly Color cl_CE_RP_header = Color.PaleTurquoise;
        public static readonly Color cl_RP_V_header = Color.PaleTurquoise;
        public static readonly Color cl_TR_SV_header = Color.PaleTurquoise;
        public static readonly Color cl_EC_header = Color.PaleGreen;
    }
}
