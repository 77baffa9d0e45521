/*
 * Empty class in the Ferr namespace with no members.
 */
using UnityEngine;

namespace Ferr
{
	public class SOUtil
	{
	
	}
}
