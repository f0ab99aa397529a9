/*
 * Writes the best slice count into this object's Text every frame, using best as the format and
 * the record as its first argument.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSlicedRecord : MonoBehaviour
{
    public StringVariable best;
    Text text;
    int record;
    void Start()
    {
        text = GetComponent<Text>();
    }

    void Update()
    {
        record = NinjaGameController.instance.slicedRecord;
        text.text = string.Format(best, record.ToString());
    }
}
