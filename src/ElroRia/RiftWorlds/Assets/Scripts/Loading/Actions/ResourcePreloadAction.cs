/*
 * Loads one Unity asset of type T asynchronously through ResourceCache and reports completion when
 * the cache's callback fires.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Loading.Actions
{
	public class ResourcePreloadAction<T> : ScenePreloadAction where T : UnityEngine.Object
	{
		private readonly string resourcePath;
		private AsyncResourceRequest<T> asyncRequest;

		public ResourcePreloadAction(string resourcePath)
		{
			this.resourcePath = resourcePath;
		}

		public override float LoadPercentage
		{
			get
			{
				// Reads 0 until DoLoad has created the request.
				return asyncRequest != null ? asyncRequest.Progress : 0;
			}
		}

		protected override void DoLoad()
		{
			asyncRequest = ResourceCache.Instance.LoadAsync<T>(resourcePath, OnResourceLoaded);
		}

		/// <summary>
		/// Passes the cache callback on to the completion chain of the parent composite.
		/// </summary>
		private void OnResourceLoaded()
		{
			LoadComplete();
		}
	}
}
