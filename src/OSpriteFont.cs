/*
 * Maps characters to sprites whose names are the character's decimal code, so 'A' needs a sprite
 * named "65". The lookup table is built from m_sprites on first use and keeps the first sprite for
 * a duplicate name.
 */
using UnityEngine;
using System.Collections;

public class OSpriteFont : MonoBehaviour
{
    public Sprite[] m_sprites;

    private Hashtable m_spritesDict;

    private void init()
    {
        m_spritesDict = new Hashtable();
        for (int i = 0; i < m_sprites.Length; i++)
        {
            string spriteName = m_sprites[i].name;
            Sprite sprite = m_sprites[i];
            if (!m_spritesDict.ContainsKey(spriteName))
            {
                m_spritesDict.Add(spriteName, sprite);
            }
        }
    }

    public Sprite getSprite(char character)
    {
        int charCode = (character + "")[0];
        string spriteName = charCode + "";

        if (m_spritesDict == null)
        {
            init();
        }

        // Returns null when no sprite has that code as its name.
        if (m_spritesDict.ContainsKey(spriteName))
        {
            Sprite sprite = (Sprite)m_spritesDict[spriteName];
            sprite.name = spriteName;
            return sprite;
        }

        return null;
    }
}
