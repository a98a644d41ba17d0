/*
 * Supplies cells to an EnhancedScroller for a list of skill configurations. For each requested
 * index it picks the prefab for that skill's Category and spawns a pooled instance. It then puts
 * the instance under the scroller's container and fills it through UpdateCell.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
    using ElroRia.RiftWorlds.Helpers.Pooling;
    using ElroRia.RiftWorlds.MetaLoop.Common;
    using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
    using UnityEngine;
    using UnityEngine.UI;
    using EnhancedUI.EnhancedScroller;

    public class SkillListController : ScrollListController<SkillConfigurationVO>
    {
        public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // The skill's Category selects the prefab, so different categories can use different
            // SkillListItemView subclasses. The GetComponent below finds any of them through the
            // base type.
            GameObject cellViewPrefab = AssetsDatabase.SkillsPrefabProvider.GetAsset(this.data[dataIndex].Category);

            //get a reference to pooled cell instance
            GameObject pooledInstance = cellViewPrefab.Spawn();

            //get the component
            SkillListItemView cellView = pooledInstance.GetComponent<SkillListItemView>();
            // Passing false keeps the prefab's local position, rotation and scale relative to the
            // new container.
            cellView.transform.SetParent(this.myScroller.GetContainer(), false);

            // update the view with the new data;
            this.UpdateCell(cellView, dataIndex, cellIndex);

            return cellView;
        }

    }
}
