// Stand-in for Valheim's terrain modification; the engine calls Awake.
public class TerrainModifier : UnityEngine.MonoBehaviour
{
    public float m_levelRadius;
    public float m_smoothRadius;
    public float m_smoothPower;
    public float m_paintRadius;

    /// <summary>
    /// Empty here, unlike Valheim's, which also registers the modifier.
    /// </summary>
    private void Awake()
    {
    }
}
