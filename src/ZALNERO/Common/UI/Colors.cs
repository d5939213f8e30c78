namespace ZALNERO.Common.UI
{
    using System.Drawing;

    /// <summary>
    /// Gestiona el esquema de color de la aplicación.
    /// </summary>
    public class Colors
    {
        /// <summary>
        /// Transparente.
        /// </summary>
        public static readonly Color AUDBackGroundCurveColorSchemeBone = Color.FromArgb(200, Color.LightGreen);

        /// <summary>
        /// Fondo de curva para ambos canales.
        /// </summary>
        public static readonly Color AUDBackGroundCurveColorSchemeBoth = Color.LightSlateGray;

        /// <summary>
        /// Fondo de curva del canal izquierdo.
        /// </summary>
        public static readonly Color AUDBackGroundCurveColorSchemeLeft = Color.FromArgb(255, 159, 217, 228);       // LightBlue

        /// <summary>
        /// Left.
        /// </summary>
        public static readonly Color AUDBackGroundCurveColorSchemeLeftSecond = Color.FromArgb(50, 200, 200, 200);

        /// <summary>
        /// Fondo de curva desactivado.
        /// </summary>
        public static readonly Color AUDBackGroundCurveColorSchemeOff = Color.FromArgb(255, 255, 255, 255);

        /// <summary>
        /// Fondo de curva del canal derecho.
        /// </summary>
        public static readonly Color AUDBackGroundCurveColorSchemeRight = Color.FromArgb(255, 243, 155, 146);        // LightRed

        /// <summary>
        /// Fondo de la segunda curva del canal derecho.
        /// </summary>
        public static readonly Color AUDBackGroundCurveColorSchemeRightSecond = Color.FromArgb(50, 200, 200, 200);

        /// <summary>
        /// Curva banana para ambos canales.
        /// </summary>
        public static readonly Color AUDBananaCurveColorBoth = Color.FromArgb(167, 177, 188);

        /// <summary>
        /// Transparente.
        /// </summary>
        public static readonly Color AUDBananaCurveColorLeft = Color.FromArgb(150, 159, 217, 228);       // LightBlue

        /// <summary>
        /// Transparente.
        /// </summary>
        public static readonly Color AUDBananaCurveColorLeftSecond = Color.FromArgb(150, 159, 217, 228);      // LightBlue

        /// <summary>
        /// Transparente.
        /// </summary>
        public static readonly Color AUDBananaCurveColorRight = Color.FromArgb(150, 243, 155, 146);        // LightRed

        /// <summary>
        /// Transparente.
        /// </summary>
        public static readonly Color AUDBananaCurveColorRightSecond = Color.FromArgb(150, 243, 155, 146);     // LightRed

        /// <summary>
        /// Transparencia de puntos de la curva ósea.
        /// </summary>
        public static readonly Color AUDCurveColorSchemeBone = Color.FromArgb(200, Color.LightGreen);

        /// <summary>
        /// Puntos conjuntos.
        /// </summary>
        public static readonly Color AUDCurveColorSchemeBoth = Color.LightSlateGray;

        /// <summary>
        /// Puntos del canal de la izquierda.
        /// </summary>
        public static readonly Color AUDCurveColorSchemeLeft = Color.FromArgb(255, 159, 217, 228);       // LightBlue

        /// <summary>
        /// Transparencia de los puntos de la segunda curva.
        /// </summary>
        public static readonly Color AUDCurveColorSchemeLeftSecond = Color.FromArgb(50, 200, 200, 200);

        /// <summary>
        /// Puntos desactivados.
        /// </summary>
        public static readonly Color AUDCurveColorSchemeOff = Color.FromArgb(255, 255, 255, 255);

        /// <summary>
        /// Puntos del canal de la derecha.
        /// </summary>
        public static readonly Color AUDCurveColorSchemeRight = Color.FromArgb(255, 243, 155, 146);        // LightRed

        /// <summary>
        /// Transparencia de los puntos de la segunda curva.
        /// </summary>
        public static readonly Color AUDCurveColorSchemeRightSecond = Color.FromArgb(50, 200, 200, 200);

        /// <summary>
        /// Color en oscuro para los fondos de ventanas con elementos superpuestos.
        /// </summary>
        public static readonly Color BackgroundColorDark = Color.FromArgb(61, 96, 134);

        /// <summary>
        /// Color en claro para los fondos de ventanas con elementos superpuestos.
        /// </summary>
        public static readonly Color BackgroundColorLight = Color.FromArgb(61, 96, 134);

        /// <summary>
        /// Azul.
        /// </summary>
        public static readonly Color Blue = Color.FromArgb(0, 89, 157);

        /// <summary>
        /// Reference of the Historical's chart.
        /// </summary>
        public static readonly Color ChartHistory1 = Color.FromArgb(102, 102, 102);

        /// <summary>
        /// Reference of the Historical's chart.
        /// </summary>
        public static readonly Color ChartHistory2 = Color.FromArgb(102, 194, 165);

        /// <summary>
        /// Reference of the Historical's chart.
        /// </summary>
        public static readonly Color ChartHistory3 = Color.FromArgb(231, 138, 195);

        /// <summary>
        /// Reference of the Historical's chart.
        /// </summary>
        public static readonly Color ChartHistory4 = Color.FromArgb(122, 0, 122);

        /// <summary>
        /// Reference of the Historical's chart.
        /// </summary>
        public static readonly Color ChartHistory5 = Color.FromArgb(252, 141, 98);

        /// <summary>
        /// Reference of the Historical's chart.
        /// </summary>
        public static readonly Color ChartHistory6 = Color.FromArgb(166, 216, 84);

        /// <summary>
        /// Reference of the Historical's chart.
        /// </summary>
        public static readonly Color ChartHistory7 = Color.FromArgb(141, 160, 203);

        /// <summary>
        /// Reference of the Historical's chart.
        /// </summary>
        public static readonly Color ChartHistory8 = Color.FromArgb(204, 51, 255);

        /// <summary>
        /// Color de fondo del panel que contiene las UserControl que aparecen en cada página.
        /// </summary>
        public static readonly Color ContentBackgroundDark = Color.FromArgb(217, 232, 233);

        /// <summary>
        /// Color de fondo del panel que contiene las UserControl que aparecen en cada página.
        /// </summary>
        public static readonly Color ContentBackgroundLight = Color.White;

        /// <summary>
        /// Color del marco del panel que contiene las UserControl que aparecen en cada página.
        /// </summary>
        public static readonly Color ContentframeDark = Color.FromArgb(134, 180, 186);

        /// <summary>
        /// Color del marco del panel que contiene las UserControl que aparecen en cada página.
        /// </summary>
        public static readonly Color ContentframeLight = Color.White;

        /// <summary>
        /// Especiifcar un color hacia el verde de 00 a 62 en la escala hexadecimal.
        /// </summary>
        public static readonly Color Done100 = Color.FromArgb(0, 98, 109);

        /// <summary>
        /// Tono claro.
        /// </summary>
        public static readonly Color Done15 = Color.FromArgb(230, 241, 244);

        /// <summary>
        /// Especiifcar un color hacia el verde de 86 a B4 en la escala hexadecimal.
        /// </summary>
        public static readonly Color Done50 = Color.FromArgb(134, 180, 186);

        /// <summary>
        /// Verde.
        /// </summary>
        public static readonly Color Green = Color.FromArgb(70, 118, 65);

        /// <summary>
        /// Tono oscuro.
        /// </summary>
        public static readonly Color GreenDark = Color.FromArgb(61, 96, 134);

        /// <summary>
        /// Tono oscuro.
        /// </summary>
        public static readonly Color GreenDarkB = Color.FromArgb(61, 96, 134);

        /// <summary>
        /// Tono claro.
        /// </summary>
        public static readonly Color GreenLight = Color.FromArgb(230, 241, 244);

        /// <summary>
        /// Especiifcar un color hacia el verde de 86 a B4 en la escala hexadecimal.
        /// </summary>
        public static readonly Color GreenMedium = Color.FromArgb(134, 180, 186);

        /// <summary>
        /// Información destacada.
        /// </summary>
        public static readonly Color Highlight = Color.FromArgb(197, 216, 86);

        /// <summary>
        /// Información destacada.
        /// </summary>
        public static readonly Color HighlightDark = Color.FromArgb(180, 200, 0);

        /// <summary>
        /// Advertencia.
        /// </summary>
        [System.Obsolete]
        public static readonly Color Info = Color.FromArgb(180, 200, 0);

        /// <summary>
        /// Tratamiento de fecha.
        /// </summary>
        public static readonly Color LightBlue = Color.FromArgb(159, 217, 228);

        /// <summary>
        /// Tratamiento en verde de campos de texto.
        /// </summary>
        public static readonly Color LightGreen = Color.FromArgb(175, 217, 168);

        /// <summary>
        /// Listados de elementos en colores claros.
        /// </summary>
        public static readonly Color LightOrange = Color.FromArgb(255, 230, 201);

        /// <summary>
        /// Canal derecho.
        /// </summary>
        public static readonly Color LightRed = Color.FromArgb(243, 155, 146);

        /// <summary>
        /// PreInformes amplificador.
        /// </summary>
        public static readonly Color LightYellow = Color.FromArgb(254, 226, 129);

        /// <summary>
        /// Resaltar texto en forma de error.
        /// </summary>
        public static readonly Color Red = Color.FromArgb(174, 27, 27);

        /// <summary>
        /// Despliegue de sombras en controles.
        /// </summary>
        public static readonly Color Shadow = Color.FromArgb(30, Color.Black);

        /// <summary>
        /// Despliegue de sombras en controles.
        /// </summary>
        public static readonly Color ShadowDark = Color.FromArgb(60, Color.Black);

        /// <summary>
        /// Canal deshabilitado.
        /// </summary>
        public static readonly Color WhiteDisabled = Color.FromArgb(100, Color.White);

        /// <summary>
        /// Transparencia.
        /// </summary>
        public static readonly Color WhiteTransparent = Color.FromArgb(60, Color.White);

        /// <summary>
        /// Transparencia menor.
        /// </summary>
        public static readonly Color WhiteTransparentLight = Color.FromArgb(30, Color.White);

        /// <summary>
        /// Datos adicionales.
        /// </summary>
        public static readonly Color Yellow = Color.FromArgb(163, 130, 17);
    }
}
