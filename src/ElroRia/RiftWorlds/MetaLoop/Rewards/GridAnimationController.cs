/*
 * Lays out UI cells in a centered grid inside a parent RectTransform and animates them with
 * DOTween. Configure must be called first, to copy the cell list and store the parent, cell size
 * and default grid size. InitialLayout moves each cell from the center through a random point to
 * its slot and scales it up from zero, with a stagger per cell. RemoveElement drops a cell and its
 * stored position and scale, then tweens the remaining cells from their stored values to the new
 * layout. MoveOut sends every cell off screen and calls the close action after the last cell's
 * sequence.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Rewards
{
	public class GridAnimationController
	{
		/// <summary>
		/// Holds the last destination and scale per cell. Every layout pass writes them, and
		/// RemoveElement's re-layout reads them as the start values.
		/// </summary>
		private readonly Dictionary<GameObject, Vector2> positions;
		private readonly Dictionary<GameObject, float> scalings;

		private Vector2 defaultGridSize;
		private Vector2 cellSize;
		private RectTransform parent;
		private List<GameObject> cells;

		public GridAnimationController()
		{
			this.positions = new Dictionary<GameObject, Vector2>();
			this.scalings = new Dictionary<GameObject, float>();
		}

		public void Configure(List<GameObject> cells, RectTransform parent, Vector2 cellSize, Vector2 defaultGridSize)
		{
			this.cellSize = cellSize;
			// This is a copy, so removing cells here does not change the caller's list.
			this.cells = new List<GameObject>(cells);
			this.parent = parent;
			this.defaultGridSize = defaultGridSize;
		}

		public void RemoveElement(GameObject cell)
		{
			this.cells.Remove(cell);
			this.positions.Remove(cell);
			this.scalings.Remove(cell);

			this.LayoutElements(false);
		}

		public void InitialLayout()
		{
			this.LayoutElements(true);
		}

		private void LayoutElements(bool initial)
		{
			int cellCount = this.cells.Count;

			if (cellCount == 0)
				return;

			// cellSize.x sets the horizontal extents and cellSize.y the vertical ones, whatever
			// the variable names say.
			float elementHeight = this.cellSize.x;
			float elementWidth = this.cellSize.y;

			Vector2 gridSize = this.defaultGridSize;

			// When the default grid cannot hold every cell, it is widened. For 10 cells, ceil(sqrt
			// 10) = 4, plus 3 gives 7 columns, and ceil(10 / 7) gives 2 rows.
			if ((gridSize.x * gridSize.y) < cellCount)
			{
				gridSize.x = ((int)Mathf.Ceil(Mathf.Sqrt(cellCount)) + 3);
				gridSize.y = Mathf.Ceil(cellCount / gridSize.x);
			}

			// Grid width in elements count
			int gridWidth = (int)Mathf.Min(cellCount, gridSize.x);

			// Grit height in elements count
			int gridHeight = cellCount / gridWidth + (cellCount % gridWidth > 0 ? 1 : 0);

			// The gap between cells is the cell extent divided by 3.5, so a 70-unit cell gets 20
			// units of padding.
			Vector2 padding = new Vector2(elementHeight / 3.5f, elementWidth / 3.5f);

			// Unscaled grid size. With 7 by 2 cells of 100 units and padding of about 28.57, this
			// is about 871 by 229.
			Vector2 size = new Vector2((gridWidth * elementHeight) + ((gridWidth - 1) * padding.x),
									   (gridHeight * elementWidth) + ((gridHeight - 1) * padding.y));

			float parentWidth = this.parent.rect.size.x;
			float parentHeight = this.parent.rect.size.y;

			// Space available per axis divided by the grid's size. A 600 by 400 parent with an 871
			// by 229 grid gives 0.69 and 1.75, and the smaller value, 0.69, fits both axes.
			float scaleX = parentWidth / size.x;
			float scaleY = parentHeight / size.y;

			//We don't want to upscale the element
			float finalScale = Mathf.Min(scaleX, scaleY);
			finalScale = Mathf.Min(finalScale, 1f);

			//Tracking the current row's width, since it depends on the amount of cells in the row
			int currentCountPerRow = gridWidth;
			for (int i = 0; i < cellCount; i++)
			{
				GameObject cell = this.cells[i];

				RectTransform rectangle = cell.GetComponent<RectTransform>();

				// The last row may hold fewer cells: 10 cells at width 7 leave 3. The row is then
				// centered on its own width, not on the full grid width.
				if (i >= gridWidth * (gridHeight - 1))
				{
					currentCountPerRow = cellCount - (gridHeight - 1) * gridWidth;
				}

				// The original width and height of the grid prior to scaling
				Vector2 originalSize = new Vector2((currentCountPerRow * elementHeight) + ((currentCountPerRow - 1) * padding.x),
												   (gridHeight * elementWidth) + ((gridHeight - 1) * padding.y)) * finalScale;

				// The row/column that the element will be positioned in
				Vector2 elementIndex = new Vector2(Mathf.Floor(i % currentCountPerRow), Mathf.Floor(i / gridWidth));

				// The x and y position for the elements, originally left bottom aligned then transformed to center
				Vector2 destination = new Vector2(
					elementIndex.x * elementHeight * finalScale + ((elementIndex.x * padding.x) * finalScale) - originalSize.x / 2 + elementHeight / 2 * finalScale,
					(originalSize.y / 2 - ((elementIndex.y * elementWidth * finalScale) + ((elementIndex.y * padding.y) * finalScale))) - elementWidth / 2 * finalScale);

				// Timings in seconds. Each initial tween waits 0.1 s per index and then moves for
				// 0.3 s plus 0.2 s. A re-layout moves and scales over 0.5 s.
				float durationForMove = 0.3f;
				float durationForReposition = 0.2f;
				float intervalBetweenElements = 0.1f;
				float durationForMoveOnReposition = 0.5f;
				float xComponentRange = 100f;

				if (initial)
				{
					// Every cell starts at the anchored origin. It then moves to a random point
					// within 100 units on each axis before easing into its slot.
					rectangle.anchoredPosition = Vector2.zero;

					Vector2 pointBetweenCenterAndFinalDestination = new Vector2(UnityEngine.Random.Range(-xComponentRange, xComponentRange),
																				UnityEngine.Random.Range(-xComponentRange, xComponentRange));

					Sequence seq = DOTween.Sequence();
					seq.AppendInterval(i * intervalBetweenElements);
					seq.Append(rectangle.DOLocalMove(pointBetweenCenterAndFinalDestination, durationForMove));
					seq.Append(rectangle.DOLocalMove(destination, durationForReposition).SetEase(Ease.InQuad));

					// The scale starts at zero and grows to finalScale over the whole 0.5 s of
					// both move steps, with the same per-index delay.
					rectangle.localScale = Vector3.zero;

					seq = DOTween.Sequence();
					seq.AppendInterval(i * intervalBetweenElements);
					seq.Append(rectangle.DOScale(new Vector3(finalScale, finalScale, 1f), durationForMove + durationForReposition));
				}
				else
				{
					// The cell snaps to its stored values from the previous pass before it tweens.
					// Every remaining cell needs stored entries, so InitialLayout must run before
					// RemoveElement.
					rectangle.localScale = new Vector3(this.scalings[cell], this.scalings[cell], 1f);
					rectangle.anchoredPosition = this.positions[cell];

					rectangle.DOLocalMove(destination, durationForMoveOnReposition).SetEase(Ease.InQuad);
					rectangle.DOScale(new Vector3(finalScale, finalScale, 1f), durationForMoveOnReposition);
				}

				this.positions[cell] = destination;
				this.scalings[cell] = finalScale;
			}
		}

		public void MoveOut(Action onCloseAction)
		{
			// With no cells there is nothing to animate, so the close action runs at once.
			if (this.cells.Count == 0)
			{
				onCloseAction();
			}
			else
			{
				for (int i = 0; i < this.cells.Count; i++)
				{
					GameObject cell = this.cells[i];
					RectTransform rt = cell.GetComponent<RectTransform>();
					// Every cell shares this target, one cell beyond half the screen to the left
					// and above. A 1920 by 1080 screen with 100-unit cells gives (-1060, 640).
					Vector2 destination = new Vector2(-Screen.width / 2f - this.cellSize.x, Screen.height / 2f + this.cellSize.y);

					rt.anchoredPosition = rt.anchoredPosition;

					Vector2 pointBetweenCurrentPositionAndFinalDest = rt.anchoredPosition + new Vector2(UnityEngine.Random.Range(-33f, 33f),
																										 UnityEngine.Random.Range(-33f, 33f));

					Sequence seq = DOTween.Sequence();
					seq.AppendInterval(i * 0.1f);
					seq.Append(rt.DOLocalMove(pointBetweenCurrentPositionAndFinalDest, 0.3f));
					seq.Append(rt.DOLocalMove(destination, 0.3f).SetEase(Ease.InQuad));

					// Only the last cell's sequence, which has the longest delay, gets the
					// callback, so onCloseAction runs once after the final move.
					if (i == this.cells.Count - 1)
					{
						seq.AppendCallback(() =>
						{
							onCloseAction();
						});
					}
				}
			}
		}
	}
}
