/*
 * Applies, saves and loads a colour theme for UI objects; the scene's single Style is reached
 * through the static Instance. UpdateColors pushes each style entry's colour onto its objects'
 * Image or Text components, and the achievement and word-cell colours onto fixed child paths of
 * two template objects. SaveColors writes every Color field of this class, and then each style
 * entry's colour, as name=r,g,b,a lines to the colors file. LoadColors parses those lines back by
 * name into the fields and entries. A maintainer calls UpdateColors after LoadColors so the loaded
 * values reach the UI.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.IO;
using System.Text.RegularExpressions;
using System;
/// <summary>
/// Awake and OnEnable also run in the editor, so Instance and the save path are set while editing.
/// </summary>
[ExecuteInEditMode]
public class Style : MonoBehaviour
{
    /// <summary>
    /// Holds the first Style that woke or was enabled; later ones never replace it.
    /// </summary>
    private static Style instance = null;

    /// <summary>
    /// Each entry pairs a name and colour with objects whose Image or Text gets that colour,
    /// depending on the entry's type.
    /// </summary>
    [Header("Style objects")]
    [SerializeField]
    private List<StyleObject> styleObjects;

    [Header("Achievements")]
    [SerializeField]
    private Color achieveBGColor;
    [SerializeField]
    private Color achieveTextColor;
    [SerializeField]
    private Color achieveProgressColor;
    [SerializeField]
    private Color achieveMedalActiveColor;
    [SerializeField]
    private Color achieveMedalUnactiveColor;

    [SerializeField]
    private GameObject achieve;

    [Header("WordCell")]
    [SerializeField]
    private Color defaultWordCellColor;
    [SerializeField]
    private Color badWordCellColor;
    [SerializeField]
    private Color successWordCellColor;
    [SerializeField]
    private Color textWordCellColor;

    [SerializeField]
    private GameObject wordCell;
    public Color AchieveMedalUnactiveColor { get => achieveMedalUnactiveColor; }
    public Color AchieveMedalActiveColor { get => achieveMedalActiveColor;}
    public Color DefaultWordCellColor { get => defaultWordCellColor; }
    public Color BadWordCellColor { get => badWordCellColor; }
    public Color SuccessWordCellColor { get => successWordCellColor; }

    private string fileName = "colors";
    /// <summary>
    /// Set only in OnEnable, so saving and loading rely on it having run.
    /// </summary>
    private string path;
    public static Style Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

    private void OnEnable()
    {
        if (instance == null)
        {
            instance = this;
        }
        path = Application.dataPath + "/Game/Styles/";
    }
	private void Update()
	{
        
    }
	/// <summary>
	/// The counter starts at zero again for every style entry, so a logged index points into that
	/// entry's object list.
	/// </summary>
	public void UpdateColors()
    {
        foreach (var item in styleObjects)
        {
            int i = 0;

            foreach (var go in item.gameObjects)
            {
                // A missing Image or Text makes the colour assignment throw. The error is logged
                // with the entry name and index, and the loop goes on to the next object.
                try
                {
                    switch (item.type)
                    {
                        case FieldType.Image:
                            go.GetComponent<Image>().color = item.color;
                            break;
                        case FieldType.Text:
                            go.GetComponent<Text>().color = item.color;
                            break;                        
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError(item.name+":"+i+": Этот объект не содержит нужного компоннта. \n" + e.Message);
                }
                i++;
            }
            
        }

        //Achievements
        var cur = achieve.transform.Find("Button Layer");
        // Expects the achievement template to have a "Button Layer" child holding Title,
        // Description, Medal and ProgressBar. The medal gets the inactive colour as its default
        // look.
        cur.GetComponent<Image>().color = achieveBGColor;
        cur.Find("Title").GetComponent<Text>().color = achieveTextColor;
        cur.Find("Description").GetComponent<Text>().color = achieveTextColor;
        cur.Find("Medal").GetComponent<Image>().color = achieveMedalUnactiveColor;
        cur.Find("Medal").GetComponentInChildren<Text>().color = achieveTextColor;
        cur = cur.Find("ProgressBar");
        cur.Find("Foreground").GetComponent<Image>().color = achieveProgressColor;
        cur.Find("ProgressText").GetComponent<Text>().color = achieveTextColor;

        //wordCell
        wordCell.transform.Find("PanelLayer").GetComponent<Image>().color = defaultWordCellColor;
        // The bad and success cell colours are not applied here; other code reads them through the
        // public properties.
        wordCell.transform.Find("Text").GetComponent<Text>().color = textWordCellColor;
    }
    public void SaveColors()
    {
        // Reflection picks up every field declared on this class, so a newly added Color field is
        // saved and loaded without further code.
        var list = GetType().GetFields(System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.Static
            | System.Reflection.BindingFlags.Public
            | System.Reflection.BindingFlags.Instance);

        List<string> colors = new List<string>();
        foreach (var field in list)
        {
            if (field.FieldType == typeof(Color))
            {
                // Color.ToString gives a form like "RGBA(1.000, 0.500, 0.000, 1.000)". Splitting
                // on the brackets keeps the inner text, and removing the whitespace yields
                // "1.000,0.500,0.000,1.000".
                colors.Add(field.Name+"="+ Regex.Replace(field.GetValue(this).ToString().Split('(', ')')[1], @"\s+", String.Empty));
            }
        }
        foreach (var styleObject in styleObjects)
        {
            colors.Add(styleObject.name + "=" + Regex.Replace(styleObject.color.ToString().Split('(', ')')[1], @"\s+", String.Empty));
        }


        if(!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        // Overwrites the whole file, one line per colour.
        File.WriteAllLines(path + fileName, colors.ToArray());
    }
    public void LoadColors()
    {
        List<string> colors = new List<string> ();
        if (!File.Exists(path + fileName))
        {
            Debug.LogError("Not found file \"" + fileName + "\" in \"" + path + "\"");
            return;
        }
        colors.AddRange(File.ReadAllLines(path + fileName));
        List<Property> properties = new List<Property>();

        int i = 0;
        // A malformed line ends parsing. Lines read before it stay in properties and are still
        // applied below.
        try
        {
            foreach (var item in colors)
            {
                // "achieveBGColor=1,0.5,0,1" splits into the name and four invariant-culture
                // floats giving r, g, b and a.
                var parts = item.Split('=');
                var rgba = parts[1].Split(',');
                var inv = System.Globalization.CultureInfo.InvariantCulture;
                Color c = new Color(float.Parse(rgba[0], inv), float.Parse(rgba[1], inv), float.Parse(rgba[2], inv), float.Parse(rgba[3], inv));
                properties.Add(new Property(parts[0],c));
                i++;
            }
        }
        catch (Exception e)
        {
            // i is still the zero-based index of the failing line, so i+1 is its line number in
            // the file.
            Debug.LogError("Неверный формат файла. \n"+(i+1)+":"+colors[i]+"\n"+e.Message);
        }


        var list = GetType().GetFields(System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.Static
            | System.Reflection.BindingFlags.Public
            | System.Reflection.BindingFlags.Instance);
        List<System.Reflection.FieldInfo> fields = new List<System.Reflection.FieldInfo>();
        fields.AddRange(list);


        foreach (var field in fields.FindAll(item => item.FieldType == typeof(Color)))
        {
            // With duplicate names, Find takes the first matching line. A field with no line keeps
            // its current value.
            Property prop = properties.Find(item => item.name == field.Name);
            if(prop == null)
            {
                Debug.LogWarning("Не задан стиль для поля \"" + field.Name+"\"");
            }
            else
            {
                field.SetValue(this,prop.color);
            }
        }

        // Entries are matched by their name, so an entry sharing a name with a Color field
        // receives the same line's colour.
        foreach (var styleObject in styleObjects)
        {
            Property prop = properties.Find(item => item.name == styleObject.name);
            if (prop == null)
            {
                Debug.LogWarning("Не задан стиль для поля \"" + styleObject.name + "\"");
            }
            else
            {
                styleObject.color = prop.color;
            }
        }
    }
}
