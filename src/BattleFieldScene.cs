/*
 * Controls the battlefield scene: it tracks the active location, spawns a layout prefab under it,
 * and exposes that layout's configuration and the location's paths. SetLocation has to run before
 * SetLayout or GetCurrentLocationRotation, because both read currentLocation. The enabled instance
 * is published through the static Current field. Validate builds the Static, Dynamic and Locations
 * children and makes sure at least one location exists.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Extensions;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.CoreLoop.Battle.UI;
using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.Levels;
using UnityEngine;
using Logger = ElroRia.RiftWorlds.GeneralUtilities.Logging.Log;

public class BattleFieldScene : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable and cleared in OnDisable only while it still points at this instance, so a
    /// scene that was disabled earlier can't clear one that was enabled later.
    /// </summary>
    public static BattleFieldScene Current;

    public Transform staticEnvironment;
    public Transform dynamicEnvironment;
    public Transform levelLocations;

    private Transform currentLocation;
    private GameObject currentLayout;

    public float AmbientIntensity = 0.6f;

    public PathsConfiguration PathsConfiguration { get; private set; }

    public virtual Quaternion GetCurrentLocationRotation()
    {
        return currentLocation.rotation;
    }

    public void SetLayout(BattleLayoutVO layout)
    {
        if (currentLayout != null)
        {
            // Destroy is deferred to the end of the frame, so the old layout still exists for a
            // moment next to the new one.
            Destroy(currentLayout);
        }

        GameObject layoutPrefab = ResourceManager.Get<GameObject>(layout.PrefabPath);
        currentLayout = layoutPrefab.Spawn(currentLocation, Vector3.zero, Quaternion.identity);
    }

    public void SetLocation(IBattleLocationEntity location)
    {
        // LocationIndex picks a child of levelLocations by its order, so index 0 is the first
        // child.
        Transform nextLocation = levelLocations.GetChild(location.LocationIndex);
        // Choosing the same location again returns here, so no second GridMediator is created
        // under it.
        if (currentLocation == nextLocation)
            return;

        currentLocation = nextLocation;

        //initialize mediator 
        GameObject mediatorGO = new GameObject("GridMediator");
        mediatorGO.transform.SetParent(currentLocation.transform, false);
        mediatorGO.AddComponent<GridMediator>();

        // Set up routes
        PathsConfiguration = currentLocation.gameObject.GetComponentInChildren<PathsConfiguration>(true);

        // If this path is taken, the ambient intensity below is not set.
        if (PathsConfiguration == null)
        {
            Logger.Warning(LogCategory.Camera, 5,
                "No PathsConfiguration found for location \"" + currentLocation.name + "\", the camera system needs it to work properly, " +
                "if you have no idea and justwant to have a fast fix, just copy it from another location.");
            return;
        }

        // Set up ambient light intensity
        RenderSettings.ambientIntensity = AmbientIntensity;
    }

    public BattleFieldConfiguration GetCurrentConfiguration()
    {
        // Stays null until SetLayout has spawned a layout.
        if (currentLayout == null)
            return null;
        return currentLayout.GetComponent<BattleFieldConfiguration>();
    }

    public void Validate()
    {
        staticEnvironment = gameObject.RequireChild("Static");
        // Only the Static root object is flagged as static; its children keep their own flags.
        staticEnvironment.gameObject.isStatic = true;

        dynamicEnvironment = gameObject.RequireChild("Dynamic");

        levelLocations = gameObject.RequireChild("Locations");
        if (levelLocations.childCount == 0)
        {
            // Creates a first location so that location index 0 has a child to resolve to.
            levelLocations.gameObject.RequireChild("Location0");
        }
    }

    void OnEnable()
    {
        Current = this;
    }

    void OnDisable()
    {
        if (Current == this)
            Current = null;
    }
}
