/*
 * Shows one car variant: SelectMesh hides every object in both the normal and crushed arrays, then
 * re-enables the one at the given index in each array whose range covers it.
 */
using UnityEngine;

public class CarMeshManager : MonoBehaviour {

    public GameObject[] normalMeshes = new GameObject[2];
    public GameObject[] crushedMeshes = new GameObject[2];

    public void SelectMesh(int index)
    {
        DeactivateAllMeshes();
        SetActiveMesh(index);
    }

    private void DeactivateAllMeshes()
    {
        foreach (GameObject mesh in normalMeshes)
        {
            mesh.SetActive(false);
        }

        foreach (GameObject mesh in crushedMeshes)
        {
            mesh.SetActive(false);
        }
    }

    private void SetActiveMesh(int index)
    {
        // An index that is negative or too large for both arrays leaves every mesh hidden.
        if(index <= normalMeshes.Length - 1 && index >= 0)
        {
            normalMeshes[index].SetActive(true);
        }

        if (index <= crushedMeshes.Length - 1 && index >= 0)
        {
            crushedMeshes[index].SetActive(true);
        }
    }
}
