/*
 * Stand-in for the ad SDK's downloaded ad textures (written from the game's calls): each unit id is
 * answered with its own blank placeholder texture, named after the unit.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GreedyGame.UnityAssets
{
	public class AdTextureSet
	{
		readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();

		public Texture this[string unitId]
		{
			get
			{
				Texture texture;
				if (!mTextures.TryGetValue(unitId, out texture))
				{
					texture = new Texture2D(2, 2);
					texture.name = unitId;
					mTextures[unitId] = texture;
				}
				return texture;
			}
		}
	}
}
