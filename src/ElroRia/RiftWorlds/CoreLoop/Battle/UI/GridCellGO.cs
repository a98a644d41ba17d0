/*
 * Shows one battlefield grid cell with three materials loaded in Awake: normal, red for occupied
 * and green for highlighted. Red and green cells keep their GameObject active, while an
 * unoccupied, unhighlighted cell deactivates itself. Highlight leaves the occupied flag unchanged,
 * so ClearHighlight can return the cell to red or hide it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.UI
{
    public class GridCellGO : MonoBehaviour
    {
        private Material normalMat;
        private Material redMat;
        private Material greenMat;

        [SerializeField]
        private Renderer rend;

        private bool isOccupied;

        /// <summary>
        /// The setter repaints only when the value changes. Setting true on a cell that is already
        /// occupied and highlighted keeps it green.
        /// </summary>
        public bool IsOccupied
        {
            set
            {
                if (value != isOccupied)
                {
                    isOccupied = value;
                    if (isOccupied)
                    {
                        SetMaterial(redMat, true);
                    }
                    else
                    {
                        SetMaterial(normalMat, false);
                    }
                }
            }
            get
            {
                return isOccupied;
            }

        }

        private void Awake()
        {
            this.normalMat = ResourceManager.Get<Material>("UI/Grid/CellMaterialNormal");
            this.redMat = ResourceManager.Get<Material>("UI/Grid/CellMaterialRed");
            this.greenMat = ResourceManager.Get<Material>("UI/Grid/CellMaterialGreen");

            this.isOccupied = false;
        }

        public void Highlight()
        {
            SetMaterial(greenMat, true);
        }

        /// <summary>
        /// Chooses between the red and normal states from isOccupied.
        /// </summary>
        public void ClearHighlight()
        {
            if (!this.isOccupied)
            {
                SetMaterial(normalMat, false);
            }
            else
            {
                SetMaterial(redMat, true);
            }
        }

        /// <summary>
        /// The GameObject's active state changes before the material is assigned, and hidden cells
        /// still receive the normal material.
        /// </summary>
        private void SetMaterial(Material mat, bool active)
        {
            this.gameObject.SetActive(active);
            rend.material = mat;
        }
    }
}
