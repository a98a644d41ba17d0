namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs
{
    /// <summary>
    /// A hero of the hero configuration: its assets, balancing and behaviour. Its texts are the strings
    /// hero_name_ID and hero_description_ID.
    /// </summary>
    public class HeroConfigurationVO
    {
        public HeroConfigurationVO(HeroExternalsConfigurationVO externals, HeroBalancingConfigurationVO balancing, HeroBehaviourConfigurationVO behaviour)
        {
            Externals = externals;
            Balancing = balancing;
            Behaviour = behaviour;
        }

        public HeroExternalsConfigurationVO Externals { get; private set; }

        public HeroBalancingConfigurationVO Balancing { get; private set; }

        public HeroBehaviourConfigurationVO Behaviour { get; private set; }

        public int Id
        {
            get { return Balancing.Id; }
        }

        public string NameLocaTag
        {
            get { return "hero_name_" + Id; }
        }

        public string DescriptionLocaTag
        {
            get { return "hero_description_" + Id; }
        }
    }
}
