// Stand-in for SVG Importer: SVGImage, a UI element showing an SVGAsset (not drawn here).

namespace SVGImporter
{
	public class SVGImage : UnityEngine.UI.Graphic
	{
		public SVGAsset vectorGraphics { get; set; }
	}
}
