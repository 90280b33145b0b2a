/*
 * Fills a scrolling list with one entry per achievement each time the panel is enabled, and puts
 * the list's cell size back when the panel is disabled. OnEnable makes the scroll view's grid cell
 * tall enough for every row and runs Game.DestroyElments on the grid. It then clones the template
 * for each achievement and passes the clone to GetAchieveObject. That method reads the saved
 * progress and fills in the title, medal, description, progress bar and stars. Only an entry whose
 * reward is waiting gets an enabled AchievementClick carrying the achievement ID and level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementsPanel : MonoBehaviour
{
    private static AchievementsPanel instance;
    public GameObject achievementObj;
    public GameObject ScrollView;
    public GameObject grid;
    public GameObject title;

    /// <summary>
    /// Captured in Awake so that OnDisable can undo the height that OnEnable computes.
    /// </summary>
    private Vector2 defualtGridSize;

    public static AchievementsPanel Instance {
        get {
            return instance;
        }
    }

    /// <summary>
    /// Awake runs before the first OnEnable, so the stored size is the one set up in the scene, not
    /// the enlarged one.
    /// </summary>
    private void Awake() {
        defualtGridSize = ScrollView.GetComponent<GridLayoutGroup>().cellSize;
    }

    void Start()
    {
        if ( instance == null ) {
            instance = this;
        }

        Game.SetTextField(title, Language.Instance.TITLE_ACHIEVEMENTS);
    }

    private void OnEnable() {
        // Example: 4 achievements with a row height of 100 and a spacing of 10 give a cell height
        // of 4 × 110 = 440, so the content can scroll through every row.
        ScrollView.GetComponent<GridLayoutGroup>().cellSize = new Vector2(ScrollView.GetComponent<RectTransform>().rect.width,
            Achievements.Instance.ListAchievements.Count * (grid.GetComponent<GridLayoutGroup>().cellSize.y + ScrollView.GetComponent<GridLayoutGroup>().spacing.y));

        // Runs on the grid on every enable, before any new rows are added.
        Game.DestroyElments(grid.GetComponent<RectTransform>());

        foreach ( Achievement achieve in Achievements.Instance.ListAchievements ) {
            GameObject newAchieve = GetAchieveObject(Instantiate(achievementObj), achieve);

            // Passing false keeps the clone's local layout values instead of its world position,
            // so the grid layout decides where it goes.
            newAchieve.transform.SetParent( grid.GetComponent<RectTransform>(), false );
        }
    }

    private void OnDisable() {
        ScrollView.GetComponent<GridLayoutGroup>().cellSize = defualtGridSize;
    }

    /// <summary>
    /// Walks the progress levels in order. Each level that is completed and taken lights its star,
    /// and the loop moves on. The first level that is either not completed or completed but not yet
    /// taken stops the loop, so the texts and the bar describe that level.
    /// </summary>
    public GameObject GetAchieveObject( GameObject achieveObject, Achievement achieve ) {

        ProgressAcheivement progress = Game.Instance.GetProgressAcheivement(achieve);
        
        Transform buttonLayer = achieveObject.transform.Find("Button Layer");
        Transform progressBar = buttonLayer.Find("ProgressBar");

        // Turned back on further down only for a level whose reward is waiting, so other entries
        // do not respond to clicks.
        buttonLayer.gameObject.GetComponent<AchievementClick>().enabled = false;

        buttonLayer.Find("Title").gameObject.GetComponent<Text>().text = achieve.Name;
        
        foreach( PrAchLevel prAchLevel in progress.levels ) {
            
            // Links a progress level to the achievement level that carries the same number.
            LevelAchievement levelAchievement = achieve.Levels.Find(item => item.Number == prAchLevel.number);

            buttonLayer.Find("Medal").gameObject.GetComponentInChildren<Text>().text = levelAchievement.Reward.ToString();
            // Each "{n}" in the description is replaced with this level's requirement.
            buttonLayer.Find("Description").gameObject.GetComponent<Text>().text = achieve.Description.Replace("{n}", levelAchievement.Requirement.ToString());
            
            // The shown count is capped at the requirement: progress 12 against 10 reads "10 /
            // 10", and progress 3 reads "3 / 10".
            progressBar.Find("ProgressText").gameObject.GetComponent<Text>().text = (progress.progress
                >= levelAchievement.Requirement
                    ? levelAchievement.Requirement
                    : progress.progress).ToString() + " / " + levelAchievement.Requirement.ToString();

            // Not capped here: progress 3 of 10 gives 0.3. Image.fillAmount itself keeps the value
            // within 0..1.
            progressBar.Find("Foreground").gameObject.GetComponent<Image>().fillAmount = (float)progress.progress / (float)levelAchievement.Requirement;

            // The medal starts in the inactive colour and is switched only when a reward can be
            // taken.
            buttonLayer.Find("Medal").gameObject.GetComponent<Image>().color = Style.Instance.AchieveMedalUnactiveColor;
            // True when the level is not completed or its reward is not yet taken. Both cases end
            // the loop, so later levels are not shown.
            if( prAchLevel.isComplited && !prAchLevel.took || !prAchLevel.isComplited ) {

                if( prAchLevel.isComplited && !prAchLevel.took ) {
                    buttonLayer.Find("Medal").gameObject.GetComponent<Image>().color = Style.Instance.AchieveMedalActiveColor;

                    buttonLayer.gameObject.GetComponent<AchievementClick>().achieveID = achieve.ID;
                    buttonLayer.gameObject.GetComponent<AchievementClick>().levelNumber = prAchLevel.number;
                    buttonLayer.gameObject.GetComponent<AchievementClick>().enabled = true;
                }

                break;
            }
            else if ( prAchLevel.isComplited && prAchLevel.took ) {
                // Stars are looked up by level number, so level 2 needs a child named
                // "StarBlank_2" that holds a "Star".
                buttonLayer.Find("StarBlank_" + prAchLevel.number).Find("Star").gameObject.SetActive(true);
            }
        }
        
        return achieveObject;
    }
}
