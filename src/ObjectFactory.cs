/*
 * Holds an ordered list of prefab blueprints and clones them on request, chosen by index, by name,
 * first, or at random. Every clone is placed at the world origin with identity rotation, so
 * callers must position it. Requests that cannot be met log a message and return null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectFactory
{
    List<GameObject> Blueprints = new List<GameObject>();

    public ObjectFactory()
    {
    }

    public ObjectFactory(List<GameObject> listOfBlueprints)
    {
        AddToBlueprints(listOfBlueprints);
        // The check runs after adding, so it warns only when the supplied list was empty.
        if (Blueprints.Count == 0)
        {
            Debug.Log("ObjectFactory: warning: factory holds no blueprints!");
        }
    }

    public GameObject CreateObject(int index)
    {
        if (index < 0 || index >= Blueprints.Count)
        {
            Debug.Log("ObjectFactory: no blueprint at index " + index);
            return null;
        }
        return (GameObject)GameObject.Instantiate(Blueprints[index], Vector3.zero, Quaternion.identity);
    }

    public GameObject CreateObject(string objectName)
    {
        // Find returns the first blueprint whose name matches, so with duplicate names the
        // earlier-added one wins.
        GameObject blueprint = Blueprints.Find(b => b.name == objectName);
        if (blueprint == null)
        {
            Debug.Log("ObjectFactory: no blueprint named " + objectName);
            return null;
        }
        return (GameObject)GameObject.Instantiate(blueprint, Vector3.zero, Quaternion.identity);
    }

    public GameObject CreateFirstObject()
    {
        if (IsBlueprintEmpty())
        {
            return null;
        }
        else
        {
            return (GameObject)GameObject.Instantiate(Blueprints[0], Vector3.zero, Quaternion.identity);
        }
    }

    public GameObject CreateRandomObject()
    {
        if (IsBlueprintEmpty())
        {
            return null;
        }
        else
        {
            // The integer Range excludes its maximum: with three blueprints this yields 0, 1 or 2.
            int randomIndex = UnityEngine.Random.Range(0, Blueprints.Count);
            return (GameObject)GameObject.Instantiate(Blueprints[randomIndex], Vector3.zero, Quaternion.identity);
        }
    }

    /// <summary>
    /// Logs each time it reports an empty list, including when called from CreateFirstObject and
    /// CreateRandomObject.
    /// </summary>
    public bool IsBlueprintEmpty()
    {
        if (Blueprints.Count == 0)
        {
            Debug.Log("ObjectFactory: blueprint list is empty");
            return true;
        }
        else
        {
            return false;
        }
    }

    public void AddToBlueprints(GameObject newObject)
    {
        Blueprints.Add(newObject);
    }

    /// <summary>
    /// Appends in order after existing entries and keeps duplicates.
    /// </summary>
    public void AddToBlueprints(List<GameObject> listOfBlueprints)
    {
        foreach (GameObject existingObject in listOfBlueprints)
        {
            Blueprints.Add(existingObject);
        }
    }

}
