/*
 * Gives an Image rounded corners by giving it a material built from the Custom/RoundMask shader.
 * The rect's width and height and the corner value angle, limited to 0 to 0.5, are passed to the
 * material. Size changes after Awake reach the shader only through the Apply context menu. The
 * material is destroyed together with the component.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 运行前先要把RoundMask Shader放在一个Resources文件夹下，不然运行时会找不到
/// </summary>
[RequireComponent(typeof(Image))]
public class RoundRectImage : MonoBehaviour
{
    private Image img;
    [Range(0f, 0.5f)]
    public float angle;
    private Material material;

    private void Awake()
    {
        Init();
    }
    private void Init()
    {
        img = GetComponent<Image>();
        // Reuses the material made earlier, so Apply does not create another one.
        if (material == null)
        {
            material = new Material(Shader.Find("Custom/RoundMask"));
        }

        img.material = material;
        img.material.SetFloat("_Width", img.rectTransform.rect.width);
        img.material.SetFloat("_Height", img.rectTransform.rect.height);
        img.material.SetFloat("_RoundRadius", angle);
    }

    [ContextMenu("Apply")]
    private void Apply()
    {
        Init();
        img.material.SetFloat("_RoundRadius", angle);
    }

    private void OnDestroy()
    {
        DestroyImmediate(material);
    }
}
