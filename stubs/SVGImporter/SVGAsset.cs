// Stand-in for SVG Importer: SVGAsset, a vector graphic asset (no content here).
namespace SVGImporter
{
	public class SVGAsset : UnityEngine.Object
	{
	}
}
