/*
 * Level-order tool. It freezes time on start. On save it finds the LevelData objects in the scene,
 * sorts their indices by x position and writes that order to a text file, one line per slot.
 */
using UnityEngine;
using System.IO;
public class LevelEditorScript : MonoBehaviour
{
    /// <summary>
    /// Parallel arrays: slot i holds a LevelData index and its x position, and the two are swapped
    /// together while sorting.
    /// </summary>
    private int[] m_LevelDataNum = new int[Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU];
    private float[] m_LevelDataPosX = new float[Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU];
    public LevelEditorScript()
    {

    }
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 0f;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void pushSaveButton()
    {
        print("save button");
        // Objects that are not found keep this large x, so they sort after every object that was
        // found.
        float largePosX = 100000f;
        for (int i = 0; i < Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU; i++)
        {
            m_LevelDataPosX[i] = largePosX;
            m_LevelDataNum[i] = i;
        }
        for (int i = 0; i < Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU; i++)
        {
            // Names are zero-padded to three digits; for example, index 7 looks up "LevelData007".
            string name = string.Format("LevelData{0:D3}", m_LevelDataNum[i]);
            GameObject obj = GameObject.Find(name);
            if (obj != null)
            {
                m_LevelDataPosX[i] = obj.transform.position.x;
            }
            print(i);
        }
        // Exchange sort: whenever an earlier slot has a larger x than a later one, both arrays
        // swap, leaving x ascending.
        for (int i = 0; i < Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU; i++)
        {
            for (int j = i + 1; j < Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU; j++)
            {
                if (m_LevelDataPosX[i] > m_LevelDataPosX[j])
                {
                    {
                        float temp = m_LevelDataPosX[i];
                        m_LevelDataPosX[i] = m_LevelDataPosX[j];
                        m_LevelDataPosX[j] = temp;
                    }
                    {
                        int temp = m_LevelDataNum[i];
                        m_LevelDataNum[i] = m_LevelDataNum[j];
                        m_LevelDataNum[j] = temp;
                    }
                }
            }
        }

        // Opens with append set to false, so the file one directory above the working directory is
        // overwritten.
        StreamWriter sw = new StreamWriter("../LevelDataJyunban.txt", false);
        for (int i = 0; i < Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU; i++)
        {
            // Each line holds the index placed i-th plus a one-based label. For example,
            // "12,//Level001" means LevelData012 is leftmost.
            string text = string.Format("{0},//Level{1:D3}", m_LevelDataNum[i], i + 1);
            sw.WriteLine(text);
        }
        sw.Flush();
        sw.Close();
    }
}
