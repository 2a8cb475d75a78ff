using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swaps the shader of every material under an object for a given one (a fading, see-through look)
/// and puts the original shaders back. The renderers are taken once, when the manager is made.
/// </summary>
public class ShaderManager
{
    private GameObject m_pGameObject;
    private Shader m_pShader;
    private List<Material> m_listMaterial;
    private List<Shader> m_listShader;
    private List<Color> m_listColor;

    public ShaderManager(GameObject pGameObject, string szShaderName)
    {
        m_pGameObject = pGameObject;
        m_pShader = Shader.Find(szShaderName);
        m_listMaterial = new List<Material>();
        m_listShader = new List<Shader>();
        m_listColor = new List<Color>();

        foreach (Renderer pRenderer in m_pGameObject.GetComponentsInChildren<Renderer>(true))
        {
            foreach (Material pMaterial in pRenderer.materials)
            {
                if (pMaterial == null)
                {
                    continue;
                }
                m_listMaterial.Add(pMaterial);
                m_listShader.Add(pMaterial.shader);
                m_listColor.Add(pMaterial.color);
            }
        }
    }

    /// <summary>
    /// Puts the changed shader on every material, with fValue as the colour's alpha.
    /// </summary>
    public void OnChangeShader(float fValue)
    {
        for (int i = 0; i < m_listMaterial.Count; i++)
        {
            m_listMaterial[i].shader = m_pShader;
            Color color = m_listColor[i];
            color.a = fValue;
            m_listMaterial[i].color = color;
        }
    }

    /// <summary>
    /// Restores the original shader and colour of every material.
    /// </summary>
    public void OnReformShader()
    {
        for (int i = 0; i < m_listMaterial.Count; i++)
        {
            m_listMaterial[i].shader = m_listShader[i];
            m_listMaterial[i].color = m_listColor[i];
        }
    }
}
