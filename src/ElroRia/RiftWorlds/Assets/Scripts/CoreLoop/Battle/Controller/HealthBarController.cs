/*
 * Places a hero's on-screen marker over its battle entity and switches between a drop-phase panel
 * (level, stars, leader icon, team background) and a fight-phase health bar. Awake looks up the
 * child objects by path. SetRenderCanvas and AttachToBattleModel must run before Start, because
 * Start and every position update read parentCanvas and battleEntity. While the object is enabled,
 * each BattleTimeUpdatedSignal passes a delta time to UpdatePosition(float). In fight phase that
 * tick animates the lower bar and rescales by camera distance; in drop phase it only repositions
 * the marker.
 */
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Controller
{
    public class HealthBarController : BaseUI
    {

        /// <summary>
        /// Chooses which container is shown and whether time ticks run the bar animation and
        /// distance scaling.
        /// </summary>
        private bool inFightPhase;
        /// <summary>
        /// Fill of the lower "overall" bar, which trails targetAnimatedFill; it starts at 0, so the
        /// first fight tick snaps it up to the target (0 &lt; 1 → 1).
        /// </summary>
        private float currentAnimatedFill;
        private float targetAnimatedFill;


        private IBattleHeroEntity battleEntity;

        private GameObject fightPhaseContainer;
        private GameObject dropPhaseContainer;

        private ImageFillBarController currentHealthFillBar;
        private ImageFillBarController overallHealthFillBar;

        private BaseLabel txtLevelDropPhase;
        private BaseLabel txtStarsDropPhase;

        private GameObject playerDropPhaseBackground;
        private GameObject enemyDropPhaseBackground;

        private Vector3 fightPhaseOffset;
        private Canvas zSortingCanvas;

        private Camera activeCamera
        {
            get { return CameraGameObjectProvider.Instance.ActiveCamera.Camera; }
        }

        public float DistanceToCamera { get; private set; }

        private Canvas parentCanvas;
        private Image leaderIcon;



        protected override void Awake()
        {
            base.Awake();

            targetAnimatedFill = 1;

            fightPhaseContainer = GetGameObject("HealthBarObject/FightPhaseContainer");
            dropPhaseContainer = GetGameObject("HealthBarObject/DropPhaseContainer");

            txtLevelDropPhase = GetUIComponent<BaseLabel>("HealthBarObject/DropPhaseContainer/TxtLevel");
            txtStarsDropPhase = GetUIComponent<BaseLabel>("HealthBarObject/DropPhaseContainer/ImgStars/TxtStars");
            leaderIcon = GetUIComponent<Image>("HealthBarObject/DropPhaseContainer/LeaderIcon");

            playerDropPhaseBackground = GetGameObject("HealthBarObject/DropPhaseContainer/BackgroundPlayer");
            enemyDropPhaseBackground = GetGameObject("HealthBarObject/DropPhaseContainer/BackgroundEnemy");

            currentHealthFillBar = GetGameObject("HealthBarObject/FightPhaseContainer/Bar/BarCurrent").GetComponent<ImageFillBarController>();
            overallHealthFillBar = GetGameObject("HealthBarObject/FightPhaseContainer/Bar/BarLower").GetComponent<ImageFillBarController>();

            // The Canvas on this object; its sortingOrder is rewritten on every position update to
            // layer bars by depth.
            zSortingCanvas = gameObject.GetComponent<Canvas>();
        }

        private void OnEnable()
        {
            SignalRegistry.Get<BattleTimeUpdatedSignal>().AddListener(UpdatePosition);
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            SignalRegistry.Get<BattleTimeUpdatedSignal>().RemoveListener(UpdatePosition);
        }

        protected override void Start()
        {
            // overrideSorting lets this nested canvas use its own sortingOrder instead of
            // inheriting the parent's.
            zSortingCanvas.overrideSorting = true;
            transform.localScale = Vector3.one;
            SetDropPhase();
        }

        public void SetRenderCanvas(Canvas uiCanvas)
        {
            parentCanvas = uiCanvas;
        }

        public void AttachToBattleModel(IBattleHeroEntity battleEntity, Vector3 offset)
        {
            this.battleEntity = battleEntity;
            fightPhaseOffset = offset;
            // The float cast prevents integer division, e.g. Health 50 and BaseHealth 200 give
            // 0.25.
            SetHealthPercentalInstantly((float) battleEntity.Health / battleEntity.BaseHealth);
            UpdatePosition(Vector3.zero);
            SetDropPhase();
        }

        public void SetDropPhase()
        {
            inFightPhase = false;
            UpdateVisibility();
            UpdatePosition(Vector3.zero);
        }

        public void SetFightPhase()
        {
            inFightPhase = true;
            UpdateVisibility();
            UpdatePosition(fightPhaseOffset);
        }

        private void UpdateVisibility()
        {
            bool active = true;

            // Compares with true, so the result is just inFightPhase; the two containers end up in
            // opposite states, though UpdatePosition may hide the fight container again.
            fightPhaseContainer.gameObject.SetActive(inFightPhase == active);
            dropPhaseContainer.gameObject.SetActive(!inFightPhase);
        }


        public void SetLevel(int level)
        {
            txtLevelDropPhase.SetLabel(level.ToString());
        }

        public void SetLeader(bool isLeader)
        {
            leaderIcon.gameObject.SetActive(isLeader);
        }


        /// <summary>
        /// Sets the front bar at once; the lower bar only follows on later fight ticks. A value of
        /// 0 or less deactivates the whole marker, which also removes the signal listener through
        /// OnDisable.
        /// </summary>
        public void SetHealthPercental(float health)
        {
            currentHealthFillBar.SetFillPercental(health);
            targetAnimatedFill = health;

            if (health <= 0)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Differs from SetHealthPercental only in never deactivating the marker at zero.
        /// </summary>
        public void SetHealthPercentalInstantly(float health)
        {
            targetAnimatedFill = health;
            currentHealthFillBar.SetFillPercental(health);
        }

        public void SetStars(int starCount)
        {
            txtStarsDropPhase.SetLabel(starCount.ToString());
        }

        public void SetTeam(Teams team)
        {
            playerDropPhaseBackground.SetActive(team == Teams.Player);
            enemyDropPhaseBackground.SetActive(team == Teams.Enemy);

            // Player bars get a fixed RGB colour, and any other team value gets red; a team that
            // is neither Player nor Enemy also turns both backgrounds off.
            currentHealthFillBar.Image.color = team == Teams.Player ? new Color(0.004f, 0.957f, 1f) : Color.red;
        }

        private void UpdatePosition(float deltaTime)
        {
            if (inFightPhase)
            {
                UpdateHealthbarAnimation(deltaTime);
                UpdateHealthbar();
            }
            else
            {
                UpdatePosition(Vector3.zero);
            }
        }

        private void UpdateHealthbarAnimation(float deltaTime)
        {
            if (targetAnimatedFill < currentAnimatedFill)
            {
                // Drains at 1 fill unit per second and can undershoot. For example, current 0.31,
                // target 0.3 and delta 0.02 give 0.29, and the next tick's increase branch snaps
                // it back to 0.3.
                currentAnimatedFill -= (deltaTime * 1.0f);
                overallHealthFillBar.SetFillPercental(currentAnimatedFill);
            }

            if (targetAnimatedFill > currentAnimatedFill)
            {
                currentAnimatedFill = targetAnimatedFill;
                overallHealthFillBar.SetFillPercental(currentAnimatedFill);
            }
        }

        private void UpdateHealthbar()
        {
            // DistanceToCamera is refreshed only in fight phase; in drop phase sortingOrder reuses
            // the last value, which is 0 before any fight tick.
            DistanceToCamera = Vector3.Distance(activeCamera.transform.position, battleEntity.Position.ToVector3());

            // Scale is 5/distance clamped to 0.3–1: distance 10 → 0.5, anything up to 5 → 1, and
            // beyond about 16.7 → 0.3.
            float distanceScale = Mathf.Clamp(5.0f / DistanceToCamera, 0.3f, 1);
            fightPhaseContainer.transform.localScale = Vector3.one * distanceScale;
            UpdatePosition(fightPhaseOffset);
        }

        private void UpdatePosition(Vector3 offset)
        {
            Vector3 screenPosition = activeCamera.WorldToScreenPoint(battleEntity.Position.ToVector3() + offset);
            // Screen pixels are divided by the canvas scale factor to get canvas units; z keeps
            // the screen-point depth.
            rectTransform.anchoredPosition3D = screenPosition / parentCanvas.scaleFactor;
            // Nearer bars get a higher order and draw on top, e.g. distance 3.7 → -3 and 12 → -12,
            // since the cast truncates toward zero.
            zSortingCanvas.sortingOrder = (int) -DistanceToCamera;

            if (inFightPhase)
            {
                // WorldToScreenPoint gives a negative depth for points behind the camera; a
                // negative z here hides the fight bar, and any other value shows it again on each
                // tick.
                if (transform.position.z < 0)
                {
                    fightPhaseContainer.gameObject.SetActive(false);
                }
                else
                {
                    fightPhaseContainer.gameObject.SetActive(true);
                }
            }
        }
    }
}
