/*
 * Tab control for the hero details screen that blocks the rune tab until runes are unlocked and
 * shows notification counts on its tabs. Awake creates one tag per tab button, in button order.
 * The counts are set on Start and again whenever the HeroesSkills tag value changes while the
 * control is enabled.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI.impl;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{
	public class HeroDetailsTabControl : GenericTabControl<HeroDetailsState>
	{
		TabControlNotificationTags notificationTags;

		public HeroDetailsTabControl ():
			base ()
		{

		}

		protected override void Awake ()
		{
			base.Awake ();
			notificationTags = new TabControlNotificationTags ();
			var tabButtons = GetTabButtons ();
			for (int i = 0; i < tabButtons.Count; i++)
				notificationTags.AddTab (tabButtons[i].transform);
		}

		protected override void Start ()
		{
			base.Start ();
			UpdateNotificationTags ();
		}

		void OnEnable ()
		{
			SignalRegistry<Tags, int>.Get<TagValueUpdatedSignal> ().AddListener (UpdateNotificationTagsListener);
		}

		protected override void OnDisable ()
		{
			base.OnDisable ();
			SignalRegistry<Tags, int>.Get<TagValueUpdatedSignal> ().RemoveListener (UpdateNotificationTagsListener);
		}

		public override void SelectTab (HeroDetailsState selectedId, bool onClick = false)
		{
			// A locked rune tab ignores the request, leaving the current tab and
			// PreselectTabAtStartup unchanged.
			if (selectedId == HeroDetailsState.RuneManagement && !HeroUpgradeHelper.IsRuneUnlocked ())
			{
				return;
			}
			
			PreselectTabAtStartup = GetTabIndex (selectedId);
			
			base.SelectTab (selectedId, onClick);
		}

		public void UpdateNotificationTags ()
		{
			// Tab indices follow GetTabButtons order: the first tab's count is always zero and the
			// second shows the HeroesSkills value.
			notificationTags.SetNotificationTagNumber (0, 0);
			var notificationTagService = ServiceRegistry.Get<NotificationTagService> ();
			var tagValue = notificationTagService.GetValueForTag (Tags.HeroesSkills);
			notificationTags.SetNotificationTagNumber (1, tagValue);
		}

		void UpdateNotificationTagsListener (Tags tag, int amount)
		{
			// Only HeroesSkills changes trigger a refresh, which resets both tab counts from the
			// service.
			if (tag == Tags.HeroesSkills)
				UpdateNotificationTags ();
		}
	}
}
