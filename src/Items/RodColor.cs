/*
 * Once at start, tints the mesh's last material with the equipped rod's shaft colour; later rod
 * changes do not update it.
 */
using Garsara.Common;
using Garsara.Items;
using UnityEngine;

namespace Garsara.Items
{
    public class RodColor : MonoBehaviour
    {
        private void Start()
        {
            var meshRendr = GetComponent<MeshRenderer>();
            meshRendr.materials[meshRendr.materials.Length - 1].color =
                PlayerItemMgr.instance.activeRod.shaftMaterial.color;
        }
    }
}
