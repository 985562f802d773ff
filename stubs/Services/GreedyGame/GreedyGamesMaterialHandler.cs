/*
 * Stand-in for the ad SDK's ad surface (written from the game's calls): a material that shows the ad
 * of one unit id.
 */
using UnityEngine;

namespace GreedyGame.Runtime.Common
{
	public class GreedyGamesMaterialHandler : MonoBehaviour
	{
		public Material _MatObj;
		public string _strUnitId;
	}
}
