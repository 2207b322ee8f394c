/*
 * Holds the price tables for colors, glasses, hats and skirts, set in the inspector, and exposes
 * them read-only. Awake publishes the component as the static Instanse so other scripts can reach
 * it without a reference.
 */
using UnityEngine;

public class BalanceManager : MonoBehaviour
{
    #region Fields
    public static BalanceManager Instanse;

    [SerializeField] private ColorInfo[] colors;
    [SerializeField] private GlassInfo[] glasses;
    [SerializeField] private HatInfo[] hats;
    [SerializeField] private SkirtInfo[] skirts;
    #endregion

    #region Propperties
    /// <summary>
    /// The properties return the serialized arrays themselves, so changing elements through them
    /// changes this component's data.
    /// </summary>
    public ColorInfo[] Colors
    {
        get
        {
            return this.colors;
        }
    }

    public GlassInfo[] Glasses
    {
        get
        {
            return this.glasses;
        }
    }
    
    public HatInfo[] Hats
    {
        get
        {
            return this.hats;
        }
    }

    public SkirtInfo[] Skirts
    {
        get
        {
            return this.skirts;
        }
    }
    #endregion



    void Awake()
    {
        Instanse = this;
    }
}
