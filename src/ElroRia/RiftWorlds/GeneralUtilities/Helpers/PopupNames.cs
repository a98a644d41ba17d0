namespace ElroRia.RiftWorlds.GeneralUtilities.Helpers
{
    /// <summary>
    /// The game's popups. Names that the code spells several ways for one popup share its value.
    /// HeroUpgraded and HeroEvolved, the results of a hero upgrade, and ShopRedeemConfirmationPopupDialog,
    /// the confirmation of a shop purchase, are opened by the client that receives them.
    /// </summary>
    public enum PopupNames
    {
        BattleMenuDialog,
        OptionsPopup = BattleMenuDialog,
        ChestOpeningAnimation,
        OpenChestAnimationPopup = ChestOpeningAnimation,
        HeroEvolved,
        HeroUpgraded,
        IngameStoreConfirmationPopup,
        LanguagePopup,
        LoadingPrefabs,
        MessageBox,
        MESSAGE_BOX_POPUP = MessageBox,
        PRIME_DAY,
        PRIME_TIME,
        PointEventRulesDialog,
        Rating,
        Reward,
        RewardDialog,
        RewardPopup,
        RewardsPopup,
        RuneEquipmentConfirmationPopup,
        RuneMaxlevel,
        RunePowerUpPopup,
        RuneSell,
        Settings,
        ShopBuyConfirmationPopupDialog,
        ShopChoicePopupDialog,
        ShopRedeemConfirmationPopupDialog,
        UNIT_UNLOCKED,
        PvPMatchMaking
    }
}
