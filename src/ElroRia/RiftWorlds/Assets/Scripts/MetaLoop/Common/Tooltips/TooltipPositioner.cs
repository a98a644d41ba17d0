/*
 * Places a tooltip's RectTransform either at a fixed edge of its parent or next to a UI element,
 * as chosen by PositionRule and AnchoredLocation. In element mode the tooltip's pivot is set to
 * the edge facing the element, the tooltip is moved onto the element's position, and it is then
 * pushed out by half the element's scaled size. If it then passes the screen edge on the chosen
 * side, it is placed once on the opposite side. Any remaining overflow is corrected by sliding it
 * along the element's edge. Screen checks compare BoundsOnScreen against a rect from (0,0) to
 * Screen.width by Screen.height.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public class TooltipPositioner<TTooltipContext>
    {
        public TooltipPositionRules PositionRule;
        public TooltipLocations AnchoredLocation;

        public void PositionTooltip(BaseTooltip<TTooltipContext> tooltip, ITooltipElement<TTooltipContext> element)
        {
            // Any other PositionRule leaves the tooltip where it is.
            switch (PositionRule)
            {
                case TooltipPositionRules.RelativeToParent:
                    PositionAbsolute(tooltip);
                    break;
                case TooltipPositionRules.RelativeToElement:
                    PositionRelative(tooltip, element);
                    break;
            }
        }

        private void PositionAbsolute(BaseTooltip<TTooltipContext> tooltip)
        {
            RectTransform tooltipTransform = tooltip.GetComponent<RectTransform>();
            tooltipTransform.localScale = Vector3.one;
            PositionAbsoluteInternal(tooltipTransform, AnchoredLocation);
        }

        private void PositionAbsoluteInternal(RectTransform tooltipTransform, TooltipLocations location)
        {
            // Pivot and anchors share one point, so with anchoredPosition zero the tooltip sits
            // flush inside that edge of its parent; for Above, (0.5, 1) puts the tooltip's
            // top-center on the parent's top-center.
            tooltipTransform.pivot = GetAnchor(location);
            tooltipTransform.anchorMin = GetAnchor(location);
            tooltipTransform.anchorMax = GetAnchor(location);
            tooltipTransform.anchoredPosition = Vector2.zero;
        }

        private void PositionRelative(BaseTooltip<TTooltipContext> tooltip,
            ITooltipElement<TTooltipContext> element)
        {
            RectTransform tooltipTransform = tooltip.GetComponent<RectTransform>();
            RectTransform elementTransform = element.gameObject.GetComponent<RectTransform>();

            if (elementTransform != null)
            {
                TooltipLocations tooltipLocation = AnchoredLocation;
                tooltipTransform.localScale = Vector3.one;
                PositionRelativeInternal(tooltipTransform, elementTransform, tooltipLocation);

                // Only the side facing away from the element is checked, and the flipped placement
                // is not checked again; a tooltip above an element near the top of the screen
                // moves below it.
                if (IsOutsideScreenBoundsForLocation(tooltipTransform, tooltipLocation))
                {
                    TooltipLocations flippedLocation = GetFlippedLocation(tooltipLocation);
                    PositionRelativeInternal(tooltipTransform, elementTransform, flippedLocation);
                }
                
                // Remaining overflow is fixed along the other axis only: Above and Below slide
                // horizontally, Left and Right slide vertically, so the tooltip stays on the
                // element's side.
                if (IsOutsideScreenBounds(tooltipTransform))
                {
                    switch (tooltipLocation)
                    {
                        case TooltipLocations.Above:
                        case TooltipLocations.Below:
                            NudgeInsideScreen(tooltipTransform, true, false);
                            break;
                        case TooltipLocations.Left:
                        case TooltipLocations.Right:
                            NudgeInsideScreen(tooltipTransform, false, true);
                            break;
                    }
                }
            }
            else
            {
                // Elements without a RectTransform are rejected with NotImplementedException.
                throw new NotImplementedException("Tooltip positioning based on non-UI elements is currently not implemented!");
            }
        }

        private void PositionRelativeInternal(
            RectTransform tooltipTransform, 
            RectTransform elementTransform, 
            TooltipLocations location)
        {
            tooltipTransform.pivot = GetPivot(location);
            // Setting the world position copies the element's pivot point, and the offset is then
            // added in the tooltip's anchored space. Example: an element of 200×100 at scale 1
            // with a centered pivot, placed Above, gets pivot (0.5, 0) and offset (0, 50), which
            // puts the tooltip's bottom-center on the element's top edge.
            tooltipTransform.position = elementTransform.position;
            tooltipTransform.anchoredPosition += GetOffset(elementTransform, location);
        }

        /// <summary>
        /// Builds a screen-pixel shift that brings an overflowing edge back to the screen edge. The
        /// low edge is checked before the high one, so a tooltip wider or taller than the screen
        /// ends up aligned to the left or bottom.
        /// </summary>
        private void NudgeInsideScreen(RectTransform tooltipTransform, bool horizontal, bool vertical)
        {
            Rect screenBounds = new Rect(0f, 0f, Screen.width, Screen.height);
            Rect tooltipBounds = tooltipTransform.BoundsOnScreen();
            Vector2 amount = Vector2.zero;

            if (horizontal)
            {
                if (tooltipBounds.xMin < screenBounds.xMin)
                {
                    amount.x = screenBounds.xMin - tooltipBounds.xMin;
                }
                else if (tooltipBounds.xMax > screenBounds.xMax)
                {
                    amount.x = screenBounds.xMax - tooltipBounds.xMax;
                }
            }
            if (vertical)
            {
                if (tooltipBounds.yMin < screenBounds.yMin)
                {
                    amount.y = screenBounds.yMin - tooltipBounds.yMin;
                }
                else if (tooltipBounds.yMax > screenBounds.yMax)
                {
                    amount.y = screenBounds.yMax - tooltipBounds.yMax;
                }
            }

            // The pixel shift is divided by the parent Canvas scaleFactor to get canvas units: 30
            // px past the left edge at scaleFactor 2 moves anchoredPosition.x by 15.
            tooltipTransform.anchoredPosition += amount / tooltipTransform.GetComponentInParent<Canvas>().scaleFactor;
        }

        /// <summary>
        /// Tests only the edge on the side the tooltip extends toward; unknown locations count as
        /// inside.
        /// </summary>
        private bool IsOutsideScreenBoundsForLocation(RectTransform tooltipTransform, TooltipLocations location)
        {
            Rect screenBounds = new Rect(0f, 0f, Screen.width, Screen.height);
            Rect tooltipBounds = tooltipTransform.BoundsOnScreen();
            switch (location)
            {
                case TooltipLocations.Above:
                    return tooltipBounds.yMax > screenBounds.yMax;
                case TooltipLocations.Below:
                    return tooltipBounds.yMin < screenBounds.yMin;
                case TooltipLocations.Left:
                    return tooltipBounds.xMin < screenBounds.xMin;
                case TooltipLocations.Right:
                    return tooltipBounds.xMax > screenBounds.xMax;
            }
            return false;
        }

        private bool IsOutsideScreenBounds(RectTransform tooltipTransform)
        {
            Rect screenBounds = new Rect(0f, 0f, Screen.width, Screen.height);
            Rect tooltipBounds = tooltipTransform.BoundsOnScreen();
            // True when any part of the tooltip lies outside the screen rect.
            return !screenBounds.Contains(tooltipBounds);
        }

        /// <summary>
        /// Unhandled values log a warning and throw, which aborts PositionRelative.
        /// </summary>
        private TooltipLocations GetFlippedLocation(TooltipLocations location)
        {
            switch (location)
            {
                case TooltipLocations.Above:
                    return TooltipLocations.Below;
                case TooltipLocations.Below:
                    return TooltipLocations.Above;
                case TooltipLocations.Left:
                    return TooltipLocations.Right;
                case TooltipLocations.Right:
                    return TooltipLocations.Left;
            }

            Log.Warning(LogCategory.UI, 1, "Unhandled switch value: " + location);
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gives half of the element's rect size, scaled by its localScale, along the chosen side's
        /// axis; unknown locations get no offset.
        /// </summary>
        private static Vector2 GetOffset(RectTransform rectTransform, TooltipLocations location)
        {
            Vector2 size = rectTransform.rect.size;
            size.x *= rectTransform.localScale.x;
            size.y *= rectTransform.localScale.y;

            switch (location)
            {
                case TooltipLocations.Above:
                    return new Vector2(0f, size.y * 0.5f);
                case TooltipLocations.Below:
                    return new Vector2(0f, size.y * -0.5f);
                case TooltipLocations.Left:
                    return new Vector2(size.x * -0.5f, 0f);
                case TooltipLocations.Right:
                    return new Vector2(size.x * 0.5f, 0f);
            }

            return new Vector2(0f, 0f);
        }

        /// <summary>
        /// The pivot is the tooltip edge that touches the element, opposite the named side: Above
        /// uses bottom-center. Unknown locations use the center.
        /// </summary>
        private static Vector2 GetPivot(TooltipLocations location)
        {
            switch (location)
            {
                case TooltipLocations.Above:
                    return new Vector2(0.5f, 0f);
                case TooltipLocations.Below:
                    return new Vector2(0.5f, 1f);
                case TooltipLocations.Left:
                    return new Vector2(1f, 0.5f);
                case TooltipLocations.Right:
                    return new Vector2(0f, 0.5f);
            }

            return new Vector2(0.5f, 0.5f);
        }

        /// <summary>
        /// Unlike GetPivot, the anchor lies on the named side of the parent itself: Left is the
        /// parent's left-middle. Unknown locations use the center.
        /// </summary>
        private static Vector2 GetAnchor(TooltipLocations location)
        {
            switch (location)
            {
                case TooltipLocations.Above:
                    return new Vector2(0.5f, 1f);
                case TooltipLocations.Below:
                    return new Vector2(0.5f, 0f);
                case TooltipLocations.Left:
                    return new Vector2(0f, 0.5f);
                case TooltipLocations.Right:
                    return new Vector2(1f, 0.5f);
            }

            return new Vector2(0.5f, 0.5f);
        }
    }
}
