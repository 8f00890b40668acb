/*
 * Applies either a day or a night look to the scene once, at start, by reading the saved "gg"
 * preference. A value of 0 picks the day set and any other value picks the night set. Each set is
 * one dn struct holding lightmaps, base textures, colours, a skybox, an ambient clip and a car
 * reflection cubemap. Start copies that set into the assigned materials, RenderSettings, the audio
 * source and the scene light. The materials are shared assets, so every renderer that uses one of
 * them sees the change.
 */
using UnityEngine;


public class DayNight : MonoBehaviour {
    [Header("Modeller için materyaller")]
    public Material asfalt;
    public Material asfaltdis;
    public Material total_kaldrm;
    public Material totaldis;
    public Material paket_stnlar;
    public Material parkinglotnine;
    public Material emo_ev;
    public Material disevler;
    public Material bullsroll_endisev;
    /// <summary>
    /// Start walks every element of these arrays; parkuritem gets plain white by day and mid grey
    /// (0.5) at night.
    /// </summary>
    public Material[] parkuritem;
    public Material[] carbody;
    public Material[] othercars;
    /// <summary>
    /// Start reads only konis[0] and konis[1], so it needs two entries; both cones get the same
    /// colour.
    /// </summary>
    public Material[] konis;
    [Header("environment")]
    public Material agac;
    /// <summary>
    /// LightPlate is hidden by day and shown at night.
    /// </summary>
    public GameObject LightPlate;
    public AudioSource enviromentsoundsoruce;
    public Light sceneLight;

    [System.Serializable]
    public struct dn
    {
        
        public Texture2D asfalt;
        public Texture2D asfaltdis;
        public Texture2D total;
        public Texture2D totaldis;
        public Texture2D paket;
        public Texture2D parkinglot;
        public Texture2D emo_ev;
        public Texture2D binalar;
        public Texture2D endisbina;
        /// <summary>
        /// endisbake becomes the _LightMap of disevler, while binalar becomes its _MainTex, so that
        /// material takes two textures from the set.
        /// </summary>
        public Texture2D endisbake;
        public Color agacrenk;
        public Color ambient;
        public Material Skybox;
        public AudioClip environmentsound;
        public Cubemap Carbodyreflection;

        public Color othercarsColor;
        public Color koniColor;

    }
    public dn day;
    public dn night;
    /// <summary>
    /// Set in Start from "gg"; true means the day set was applied.
    /// </summary>
    public bool daybool;
    void Start () {
        // Only 0 counts as day. GetInt returns 0 for a missing key, so a player who never chose
        // starts in daytime.
        daybool=(PlayerPrefs.GetInt("gg") == 0)?true:false;
        if (daybool)
        {
            RenderSettings.ambientSkyColor = day.ambient;
            RenderSettings.skybox = day.Skybox;
            // Besides its lightmap, the asphalt gets fixed colour, specular and shininess
            // literals: shininess is 0.49 by day and 0.751 at night.
            asfalt.SetTexture("_LightMap", day.asfalt);
            asfalt.SetColor("_Color", new Color(0.628f, 0.628f, 0.682f));
            asfalt.SetColor("_SpecColor", new Color(0.37f, 0.37f, 0.37f));
            asfalt.SetFloat("_Shininess", 0.49f);
            asfaltdis.SetTexture("_LightMap", day.asfaltdis);
            total_kaldrm.SetTexture("_LightMap", day.total);
            totaldis.SetTexture("_LightMap", day.totaldis);
            paket_stnlar.SetTexture("_LightMap", day.paket);
            parkinglotnine.SetTexture("_LightMap", day.parkinglot);
            emo_ev.SetTexture("_LightMap", day.emo_ev);
            disevler.SetTexture("_MainTex", day.binalar);
            bullsroll_endisev.SetTexture("_MainTex", day.endisbina);
            disevler.SetTexture("_LightMap", day.endisbake);
            agac.SetColor("_EmisColor", day.agacrenk);
            LightPlate.SetActive(false);
            enviromentsoundsoruce.clip = day.environmentsound;
            enviromentsoundsoruce.Play();
            // The scene light is weaker by day (0.9) than at night (1.5).
            sceneLight.intensity = 0.9f;
            for (int i = 0; i < carbody.Length; i++)
            {
                
                carbody[i].SetTexture("_ReflectionMap", day.Carbodyreflection);
            }
            for (int i = 0; i < parkuritem.Length; i++)
            {
                parkuritem[i].SetColor("_Color", new Color(1,1,1,1));
            }
            for (int i = 0; i < othercars.Length; i++)
            {
                othercars[i].SetColor("_Color", day.othercarsColor);
                konis[0].SetColor("_Color", day.koniColor);
                konis[1].SetColor("_Color", day.koniColor);
            }
        }
        else
        {
            // Mirrors the day branch field for field with the night set; only the literal colours,
            // shininess and light intensity differ.
            RenderSettings.ambientSkyColor = night.ambient;
            RenderSettings.skybox = night.Skybox;
            asfalt.SetTexture("_LightMap", night.asfalt);
            asfalt.SetColor("_Color", new Color(0.43f, 0.43f, 0.43f));
            asfalt.SetColor("_SpecColor", new Color(0.27f, 0.27f, 0.27f));
            asfalt.SetFloat("_Shininess", 0.751f);
            asfaltdis.SetTexture("_LightMap", night.asfaltdis);
            total_kaldrm.SetTexture("_LightMap", night.total);
            totaldis.SetTexture("_LightMap", night.totaldis);
            paket_stnlar.SetTexture("_LightMap", night.paket);
            parkinglotnine.SetTexture("_LightMap", night.parkinglot);
            emo_ev.SetTexture("_LightMap", night.emo_ev);
            disevler.SetTexture("_MainTex", night.binalar);
            bullsroll_endisev.SetTexture("_MainTex", night.endisbina);
            disevler.SetTexture("_LightMap", night.endisbake);
            agac.SetColor("_EmisColor", night.agacrenk);
            LightPlate.SetActive(true);
            enviromentsoundsoruce.clip = night.environmentsound;
            enviromentsoundsoruce.Play();
            sceneLight.intensity = 1.5f;
            for (int i = 0; i < carbody.Length; i++)
            {
                carbody[i].SetTexture("_ReflectionMap", night.Carbodyreflection);
            }
            for (int i = 0; i < parkuritem.Length; i++)
            {
                parkuritem[i].SetColor("_Color", new Color(0.5f, 0.5f, 0.5f, 1));
            }
            for (int i = 0; i < othercars.Length; i++)
            {
                othercars[i].SetColor("_Color", night.othercarsColor);
            }
            // Both cones take the night cone colour once, after the car loop.
            konis[0].SetColor("_Color", night.koniColor);
            konis[1].SetColor("_Color", night.koniColor);
        }
    }

    void Update () {
    }
}
