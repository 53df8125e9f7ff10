/*
 * Builds UI objects in code and parents them under one shared root found by the "UI" tag. TextMesh
 * labels, with an optional gray shadow child, and sprite-font labels, made of one SpriteRenderer
 * child per character, each have overloads that create a new object or refill an existing one,
 * optionally scaled to fit a size. Buttons and icons are SpriteRenderer objects, and buttons also
 * carry a collider and an OBasicButton. Most methods return the object they built or were given,
 * so calls can be chained.
 */
using UnityEngine;

public class OGUIHelper : MonoBehaviour
{
    /// <summary>
    /// Finds the object tagged "UI", or creates it at z -5 with that name and tag, so all creators
    /// below share one root.
    /// </summary>
    private static GameObject getUI()
    {
        GameObject ui = GameObject.FindWithTag("UI");
        if (ui == null)
        {
            ui = new GameObject();
            ui.transform.position = new Vector3(0, 0, -5);
            ui.name = "UI";
            ui.tag = "UI";
        }

        return ui;
    }

    /// <summary>
    /// With withChildren, only the direct children's renderers change; the element's own renderer
    /// and deeper descendants keep their order. Objects without a renderer are skipped.
    /// </summary>
    public static GameObject setOrderInLayer(GameObject element, int orderInLayer, bool withChildren)
    {
        if (!withChildren)
        {
            Renderer r = element.renderer;
            if (r != null)
                r.sortingOrder = orderInLayer;
        }
        else
        {
            foreach (Transform t in element.transform)
            {
                Renderer r = t.renderer;
                if (r != null)
                    r.sortingOrder = orderInLayer;
            }
        }
        return element;
    }

    /// <summary>
    /// A childless element reports its own order; otherwise it reports the largest order among its
    /// direct children, so children at 2 and 5 give 5. The maximum starts at 0, so children with
    /// only negative orders give 0, as does a leaf without a renderer.
    /// </summary>
    public static int getOrderInLayer(GameObject element)
    {
        if (element.transform.childCount == 0)
        {
            Renderer r = element.renderer;
            if (r != null)
                return r.sortingOrder;
        }
        else
        {
            int order = 0;
            foreach (Transform t in element.transform)
            {
                Renderer r = t.renderer;
                if (r != null)
                    if (r.sortingOrder > order)
                        order = r.sortingOrder;
            }
            return order;
        }
        return 0;
    }

    private static GameObject initLabel()
    {
        GameObject label = new GameObject();
        label.transform.position = new Vector3(0, 0, -5);
        label.transform.parent = getUI().transform;
        return label;
    }

    public static GameObject getLabel(string text, Font font, Vector2 fitSize)
    {
        return getLabel(text, font, false, fitSize);
    }

    public static GameObject getLabel(GameObject label, string text, Font font, Vector2 fitSize)
    {
        return getLabel(label, text, font, false, fitSize);
    }

    public static GameObject getLabel(string text, Font font, bool hasShadow, Vector2 fitSize)
    {
        GameObject label = getLabel(text, font, hasShadow);
        return getLabel(label, text, font, hasShadow, fitSize);
    }

    /// <summary>
    /// Scales uniformly when the world-space size exceeds fitSize on either axis, basing the scale
    /// on the longer side minus a margin of 1: a 12 x 3 label with fitSize 10 x 5 gets (10 - 1) /
    /// 12 = 0.75 on x and y, with z staying 1. A label already inside fitSize keeps its scale.
    /// </summary>
    public static GameObject getLabel(GameObject label, string text, Font font, bool hasShadow, Vector2 fitSize)
    {
        label = getLabel(label, text, font, hasShadow);
        Vector2 labelSize = Util.getSize(label);
        float margin = 1;
        if (labelSize.x > fitSize.x || labelSize.y > fitSize.y)
        {
            if (labelSize.x > labelSize.y)
            {
                float tempScale = (fitSize.x - margin) / label.renderer.bounds.size.x;
                label.transform.localScale = new Vector3(tempScale, tempScale, 1);
            }
            else
            {
                float tempScale = (fitSize.y - margin) / label.renderer.bounds.size.y;
                label.transform.localScale = new Vector3(tempScale, tempScale, 1);
            }
        }
        return label;
    }

    /// <summary>
    /// Sets up a MeshRenderer on the "GUI" sorting layer without shadows and a centered TextMesh.
    /// An OBasicLabel is added only when missing, and it records the object, the sorting layer and
    /// the order at creation.
    /// </summary>
    public static GameObject getLabel(string text, Font font, bool hasShadow)
    {
        GameObject label = initLabel();
        label.AddComponent<MeshRenderer>();
        MeshRenderer labelMesh = label.GetComponent<MeshRenderer>();
        labelMesh.sortingLayerName = "GUI";
        labelMesh.castShadows = false;
        labelMesh.receiveShadows = false;

        label.AddComponent<TextMesh>();
        TextMesh labelText = label.GetComponent<TextMesh>();
        labelText.anchor = TextAnchor.MiddleCenter;
        labelText.alignment = TextAlignment.Center;

        if (label.GetComponent<OBasicLabel>() == null)
        {
            label.AddComponent<OBasicLabel>();
        }
        OBasicLabel basicLabel = label.GetComponent<OBasicLabel>();
        basicLabel.m_label = label;
        basicLabel.m_sortingLayerName = labelMesh.sortingLayerName;
        basicLabel.m_sortingOrder = labelMesh.sortingOrder;

        // The shadow is a gray TextMesh child offset 0.25 right, 0.25 down and 0.1 along z, one
        // sorting order below the label so it draws behind it.
        if (hasShadow)
        {
            GameObject shadow = new GameObject();
            shadow.transform.position = new Vector3(label.transform.position.x + 0.25f, label.transform.position.y - 0.25f
                , label.transform.position.z + 0.1f);
            // The refill overload finds the shadow by this exact name, so the two must stay in
            // step.
            shadow.name = "Shadow";
            shadow.transform.parent = label.transform;
            shadow.AddComponent<MeshRenderer>();
            MeshRenderer shadowMesh = shadow.GetComponent<MeshRenderer>();
            shadowMesh.sortingLayerName = labelMesh.sortingLayerName;
            shadowMesh.sortingOrder = labelMesh.sortingOrder - 1;
            shadowMesh.castShadows = false;
            shadowMesh.receiveShadows = false;

            shadow.AddComponent<TextMesh>();
            TextMesh shadowText = shadow.GetComponent<TextMesh>();
            shadowText.anchor = TextAnchor.MiddleCenter;
            shadowText.alignment = TextAlignment.Center;
            shadowText.color = Color.gray;
            basicLabel.m_shadow = shadow;
        }

        return getLabel(label, text, font, hasShadow);
    }

    /// <summary>
    /// Renames the label to its text and moves it to z -6, keeping x and y. It copies the font
    /// material and text onto the label and, when hasShadow is true, onto its "Shadow" child, which
    /// moves with its parent and keeps its offset.
    /// </summary>
    public static GameObject getLabel(GameObject label, string text, Font font, bool hasShadow)
    {
        label.name = text;
        label.transform.position = new Vector3(label.transform.position.x, label.transform.position.y, -6);

        MeshRenderer labelMesh = label.GetComponent<MeshRenderer>();
        if (labelMesh != null)
        {
            labelMesh.material = font.material;
        }

        TextMesh labelText = label.GetComponent<TextMesh>();
        if (labelText != null)
        {
            labelText.text = text;
            labelText.font = font;
        }

        if (hasShadow)
        {
            GameObject shadow = label.transform.Find("Shadow").gameObject;
            MeshRenderer shadowMesh = shadow.GetComponent<MeshRenderer>();
            if (shadowMesh != null)
            {
                shadowMesh.material = font.material;
            }

            TextMesh shadowText = shadow.GetComponent<TextMesh>();
            if (shadowText != null)
            {
                shadowText.text = text;
                shadowText.font = font;
            }
        }

        return label;
    }

    public static GameObject getLabel(string text, Font font)
    {
        return getLabel(text, font, false);
    }

    public static GameObject getLabel(GameObject label, string text, Font font)
    {
        return getLabel(label, text, font, false);
    }

    /// <summary>
    /// Only the main TextMesh is recolored; a shadow keeps its gray.
    /// </summary>
    public static GameObject setLabelColor(GameObject label, Color color)
    {
        TextMesh text = label.GetComponent<TextMesh>();
        if (text != null)
        {
            text.color = color;
        }
        return label;
    }

    public static GameObject getLabel(string text, OSpriteFont font, Vector2 fitSize)
    {
        GameObject label = getLabel(text, font);

        label = getLabel(label, text, font, fitSize);

        return label;
    }

    /// <summary>
    /// Applies the same fit check as the TextMesh overload, using the size Util.getSize reports for
    /// the root object itself.
    /// </summary>
    public static GameObject getLabel(GameObject label, string text, OSpriteFont font, Vector2 fitSize)
    {
        label = getLabel(label, text, font);
        Vector2 labelSize = Util.getSize(label);
        float margin = 1;
        if (labelSize.x > fitSize.x || labelSize.y > fitSize.y)
        {
            if (labelSize.x > labelSize.y)
            {
                float tempScale = (fitSize.x - margin) / label.renderer.bounds.size.x;
                label.transform.localScale = new Vector3(tempScale, tempScale, 1);
            }
            else
            {
                float tempScale = (fitSize.y - margin) / label.renderer.bounds.size.y;
                label.transform.localScale = new Vector3(tempScale, tempScale, 1);
            }
        }
        return label;
    }

    public static GameObject getLabel(string text, OSpriteFont font)
    {
        GameObject label = initLabel();
        return getLabel(label, text, font);
    }

    /// <summary>
    /// Removes old glyphs, then adds one SpriteRenderer child per character, left to right from the
    /// label's own position.
    /// </summary>
    public static GameObject getLabel(GameObject label, string text, OSpriteFont font)
    {
        label.name = text;
        clearLabel(label);

        float tempX = label.transform.position.x;
        float tempY = label.transform.position.y;
        float tempZ = label.transform.position.z;

        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];

            // Characters without a sprite in the font are skipped and take no horizontal space.
            Sprite sprite = font.getSprite(c);

            if (sprite != null)
            {
                GameObject glyph = new GameObject();
                glyph.name = c + "";
                glyph.AddComponent<SpriteRenderer>();
                SpriteRenderer renderer = glyph.GetComponent<SpriteRenderer>();
                renderer.sprite = sprite;
                renderer.sortingLayerName = "GUI";
                glyph.transform.position = new Vector3(tempX, tempY, tempZ);
                // Glyphs are placed in world space before parenting, and x advances by each
                // rendered width: widths 0.5 and 0.75 starting at x 2 put glyphs at 2 and 2.5,
                // with the next at 3.25.
                tempX += glyph.renderer.bounds.size.x;
                glyph.transform.parent = label.transform;
            }
        }
        return label;
    }

    /// <summary>
    /// Walking from the last index down keeps the remaining indices valid. DestroyImmediate removes
    /// children at once rather than at frame end, so old glyphs are gone before new ones are added.
    /// </summary>
    private static void clearLabel(GameObject label)
    {
        for (int idx = label.transform.childCount - 1; idx >= 0; idx--)
        {
            DestroyImmediate(label.transform.GetChild(idx).gameObject);
        }
    }

    /// <summary>
    /// An empty name becomes "Button"; the object goes under the UI root and is configured by the
    /// overload below.
    /// </summary>
    public static GameObject getButton(string name, Sprite button, Sprite buttonDown, AudioClip audio, string method, GameObject receiver, bool isOnDown)
    {
        GameObject buttonObj = new GameObject();
        if (name == string.Empty)
        {
            name = "Button";
        }
        buttonObj.name = name;
        buttonObj.transform.parent = getUI().transform;

        return getButton(buttonObj, button, buttonDown, audio, method, receiver, isOnDown);
    }

    /// <summary>
    /// Reuses components the object already has. OBasicButton receives both sprites, the sound, the
    /// method name and receiver, and whether to fire on press.
    /// </summary>
    public static GameObject getButton(GameObject buttonObj, Sprite button, Sprite buttonDown, AudioClip audio, string method, GameObject receiver, bool isOnDown)
    {
        if (buttonObj.GetComponent<SpriteRenderer>() == null)
        {
            buttonObj.AddComponent<SpriteRenderer>();
        }
        SpriteRenderer render = buttonObj.GetComponent<SpriteRenderer>();
        render.sortingLayerName = "Background";
        render.sprite = button;

        // The collider is enlarged by 10% only when first added, so reconfiguring does not keep
        // growing it: 2 x 1 becomes 2.2 x 1.1.
        if (buttonObj.GetComponent<BoxCollider2D>() == null)
        {
            buttonObj.AddComponent<BoxCollider2D>();
            Vector2 tmpSize = buttonObj.GetComponent<BoxCollider2D>().size;
            buttonObj.GetComponent<BoxCollider2D>().size = new Vector2(tmpSize.x * 1.1f, tmpSize.y * 1.1f);
        }

        if (buttonObj.GetComponent<OBasicButton>() == null)
        {
            buttonObj.AddComponent<OBasicButton>();
        }
        OBasicButton basicButton = buttonObj.GetComponent<OBasicButton>();
        basicButton.m_button = button;
        basicButton.m_buttonDown = buttonDown;
        basicButton.m_audio = audio;
        basicButton.m_method = method;
        basicButton.m_receiver = receiver;
        basicButton.m_isOnDown = isOnDown;

        return buttonObj;
    }

    /// <summary>
    /// A null sprite yields an empty, unnamed object without a renderer that is not parented under
    /// the UI root.
    /// </summary>
    public static GameObject getIcon(Sprite icon)
    {
        GameObject iconObj = new GameObject();
        if (icon != null)
        {
            iconObj.name = icon.name;
            iconObj.transform.parent = getUI().transform;
            iconObj.AddComponent<SpriteRenderer>();
            SpriteRenderer render = iconObj.GetComponent<SpriteRenderer>();
            render.sortingLayerName = "GUI";
            render.sprite = icon;
        }
        return iconObj;
    }

    public static GameObject getSpriteObject(Sprite sprite)
    {
        return getIcon(sprite);
    }
}
