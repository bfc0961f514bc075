using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class AddressablesManager : MonoBehaviour
{
    [SerializeField] private ScriptableObject enemy;
    [SerializeField] private Material modelMaterial;
    [SerializeField] private AssetReference enemyStatsReference;
    [SerializeField] private AssetReference enemyMaterialReference;
    private AsyncOperationHandle<ScriptableObject> enemyStatsHandle;
    private AsyncOperationHandle<Material> enemyMaterialHandle;
    void Start()
    {
        // Assets are requested only after Addressables initialization has completed.
        Addressables.InitializeAsync().Completed += AddressablesManager_Completed;
    }

    private void AddressablesManager_Completed(AsyncOperationHandle<UnityEngine.AddressableAssets.ResourceLocators.IResourceLocator> obj)
    {
        enemyStatsHandle =enemyStatsReference.LoadAssetAsync<ScriptableObject>();
        // On failure the field keeps whatever was assigned in the inspector.
        enemyStatsHandle.Completed += (handle =>
        {
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                enemy = handle.Result;
            }
            else
            {
                Debug.LogError("Failed to load enemy stats");
            }
        });
        // The two loads run independently, and either can finish first.
        enemyMaterialHandle = enemyMaterialReference.LoadAssetAsync<Material>();
        enemyMaterialHandle.Completed += (handle =>
        {
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                modelMaterial = handle.Result;
            }
            else
            {
                Debug.LogError("Failed to load enemy material");
            }
        });
    }

    private void OnDestroy()
    {
        // A handle that was never assigned is not valid, so nothing is released when OnDestroy
        // runs before loading started.
        if (enemyStatsHandle.IsValid())
            enemyStatsReference.ReleaseAsset();
        if (enemyMaterialHandle.IsValid())
            enemyMaterialReference.ReleaseAsset();
    }
}
