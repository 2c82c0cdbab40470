// Stand-in for 2D Toolkit's sprite, written from its callers here. There is no art: a sprite is an id
// in its collection of sprite names, drawn with a colour (opaque white until set) and a sorting order.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
    public int SortingOrder;
    public tk2dSpriteCollection Collection;
    public int spriteId;

    public void SetSprite(int newSpriteId)
    {
        spriteId = newSpriteId;
    }

    public string spriteName
    {
        get { return Collection.spriteNames[spriteId]; }
    }
}

/// <summary>
/// The names of a sprite collection, each at its id.
/// </summary>
public class tk2dSpriteCollection
{
    public readonly string[] spriteNames;

    public tk2dSpriteCollection(params string[] spriteNames)
    {
        this.spriteNames = spriteNames;
    }

    /// <summary>
    /// A name the collection lacks is reported as an error, not mapped to another sprite.
    /// </summary>
    public int GetSpriteIdByName(string name)
    {
        int id = System.Array.IndexOf(spriteNames, name);
        if (id < 0)
        {
            throw new System.ArgumentException("no sprite named \"" + name + "\" in the collection");
        }
        return id;
    }
}
