/*
 * Declares eight MonoBehaviour tooltip elements, each holding one context object of a fixed type:
 * HCRewardEntity, PvEEnergyRewardEntity, IPvEAdventureZoneEntity, PvPEnergyRewardEntity,
 * RuneRewardEntity, RuneVO, SCRewardEntity and TicketVO. A screen sets TooltipContext on the
 * element. A tooltip group finds the element with GetComponentsInChildren and reads that context
 * to fill its tooltip prefab. None of these classes carries logic of its own.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using UnityEngine;
namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements
{
    /// <summary>
    /// TooltipContext stays null until something outside sets it, and
    /// BaseTooltipGroup.CanShowTooltip skips any element whose context is still null.
    /// </summary>
    public class HCRewardTooltipElement : MonoBehaviour, ITooltipElement<HCRewardEntity>
    {
        public HCRewardEntity TooltipContext { get; set; }

        /// <summary>
        /// This explicit implementation hands the interface the component's own GameObject. Groups
        /// use it to find the enclosing Canvas and to attach touch dispatchers.
        /// </summary>
        GameObject ITooltipElement<HCRewardEntity>.gameObject
        {
            get { return base.gameObject; }
        }
    }

    public class PvEEnergyRewardTooltipElement : MonoBehaviour, ITooltipElement<PvEEnergyRewardEntity>
    {
        public PvEEnergyRewardEntity TooltipContext { get; set; }

        GameObject ITooltipElement<PvEEnergyRewardEntity>.gameObject
        {
            get { return base.gameObject; }
        }
    }

    /// <summary>
    /// Unlike the other elements, this context is an interface type, so any IPvEAdventureZoneEntity
    /// implementation can be attached.
    /// </summary>
    public class PvEZoneEntityTooltipElement : MonoBehaviour, ITooltipElement<IPvEAdventureZoneEntity>
    {
        public IPvEAdventureZoneEntity TooltipContext { get; set; }

        GameObject ITooltipElement<IPvEAdventureZoneEntity>.gameObject
        {
            get { return base.gameObject; }
        }
    }

    public class PvPEnergyRewardTooltipElement : MonoBehaviour, ITooltipElement<PvPEnergyRewardEntity>
    {
        public PvPEnergyRewardEntity TooltipContext { get; set; }

        GameObject ITooltipElement<PvPEnergyRewardEntity>.gameObject
        {
            get { return base.gameObject; }
        }
    }

    public class RuneRewardTooltipElement : MonoBehaviour, ITooltipElement<RuneRewardEntity>
    {
        public RuneRewardEntity TooltipContext { get; set; }

        GameObject ITooltipElement<RuneRewardEntity>.gameObject
        {
            get { return base.gameObject; }
        }
    }

    public class RuneTooltipElement : MonoBehaviour, ITooltipElement<RuneVO>
    {
        public RuneVO TooltipContext { get; set; }

        GameObject ITooltipElement<RuneVO>.gameObject
        {
            get { return base.gameObject; }
        }
    }

    public class SCRewardTooltipElement : MonoBehaviour, ITooltipElement<SCRewardEntity>
    {
        public SCRewardEntity TooltipContext { get; set; }

        GameObject ITooltipElement<SCRewardEntity>.gameObject
        {
            get { return base.gameObject; }
        }
    }

    public class TicketTooltipElement : MonoBehaviour, ITooltipElement<TicketVO>
    {
        public TicketVO TooltipContext { get; set; }

        GameObject ITooltipElement<TicketVO>.gameObject
        {
            get { return base.gameObject; }
        }
    }
}
