// Stand-in for SVG Importer: SVGRenderer, a renderer of an SVGAsset in the scene (not drawn here).
using UnityEngine;

namespace SVGImporter
{
	public class SVGRenderer : MonoBehaviour
	{
		public int sortingOrder { get; set; }
	}
}
