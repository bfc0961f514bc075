// Stand-in for Unity's Addressables: assets come from an in-memory catalog that the host fills by key,
// in place of the built content catalog. Every operation finishes at once.
using System;
using System.Collections.Generic;
using UnityEngine.AddressableAssets.ResourceLocators;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets.ResourceLocators
{
    public interface IResourceLocator
    {
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static readonly Dictionary<string, Object> Catalog = new Dictionary<string, Object>();

        public static AsyncOperationHandle<IResourceLocator> InitializeAsync()
        {
            return new AsyncOperationHandle<IResourceLocator>(AsyncOperationStatus.Succeeded, null);
        }
    }

    public class AssetReference
    {
        private readonly string key;

        public AssetReference(string key)
        {
            this.key = key;
        }

        public Object Asset { get; private set; }

        public AsyncOperationHandle<T> LoadAssetAsync<T>()
        {
            if (Addressables.Catalog.TryGetValue(key, out var asset) && asset is T result)
            {
                Asset = asset;
                return new AsyncOperationHandle<T>(AsyncOperationStatus.Succeeded, result);
            }
            return new AsyncOperationHandle<T>(AsyncOperationStatus.Failed, default);
        }

        public void ReleaseAsset()
        {
            Asset = null;
        }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus
    {
        None,
        Succeeded,
        Failed,
    }

    public struct AsyncOperationHandle<T>
    {
        internal AsyncOperationHandle(AsyncOperationStatus status, T result)
        {
            Status = status;
            Result = result;
        }

        public AsyncOperationStatus Status { get; }
        public T Result { get; }

        // The operation has finished already, so a handler runs as soon as it is added.
        public event Action<AsyncOperationHandle<T>> Completed
        {
            add { value(this); }
            remove { }
        }

        public bool IsValid()
        {
            return Status != AsyncOperationStatus.None;
        }
    }
}
