using ElroRia.RiftWorlds.Communication.Model;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Model
{
    /// <summary>
    /// The upgrade screen's choice: the hero to upgrade (-1 for none) and the five food slots (-1 for an
    /// empty one).
    /// </summary>
    public class HeroProgressionModel : BaseModel
    {
        public const int FoodSlots = 5;

        public HeroProgressionModel()
        {
            HeroToUpgrade = -1;
            FoodHeroes = new long[FoodSlots];
            ClearFood();
        }

        public long HeroToUpgrade { get; set; }

        public long[] FoodHeroes { get; private set; }

        public void ClearFood()
        {
            for (int i = 0; i < FoodHeroes.Length; i++)
            {
                FoodHeroes[i] = -1;
            }
        }
    }
}
