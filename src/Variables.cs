/*
 * Scriptable-object variables that each hold one value, plus UI components that display a float
 * variable. Variable<T> stores the value, raises OnChange only when a set changes it, and
 * serializes the bare value; the typed subclasses add asset menu entries. DictionaryVariable
 * groups other assets by name so they save as one JSON object. FloatToImageFill and FloatToSlider
 * map a FloatVariable onto an Image fill or a Slider, redrawing either every frame or on OnChange.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "Variable/Bool")]
public class BoolVariable : Variable<bool>{}






/// <summary>
/// One inspector row of DictionaryVariable: a name and the asset it points to.
/// </summary>
[Serializable]
public class KeyValuePair {
  public string key;
  public SScriptableObject value;
}

[CreateAssetMenu(menuName = "Variable/Dictionary")]
public class DictionaryVariable : SScriptableObject, IDictionary {

  /// <summary>
  /// The runtime lookup, built from vars by RegenerateDict; vars is the form the inspector edits.
  /// </summary>
  public Dictionary<string, SScriptableObject> dict = new Dictionary<string, SScriptableObject>();
  public List<KeyValuePair> vars = new List<KeyValuePair>();

  private bool dirty = true;

  public bool IsFixedSize => true;

  public bool IsReadOnly => false;

  public ICollection Keys => dict.Keys;

  public ICollection Values => throw new NotSupportedException();

  public int Count => dict.Count;

  public bool IsSynchronized => throw new NotSupportedException();

  public object SyncRoot => throw new NotSupportedException();

  /// <summary>
  /// Reading a key returns the nested asset's serialized value, and writing one deserializes into
  /// that asset, so new keys cannot be added this way.
  /// </summary>
  public object this[object key] { get => dict[(string)key].Serialize(); set => dict[(string)key].Deserialize(value); }

  public override void Deserialize(object input)
  {
    if (dirty) {
      RegenerateDict();
    }

    Dictionary<string, object> values = (Dictionary<string, object>) input;
    foreach (string key in values.Keys) {
      // Each incoming key must already be in dict. Entries not named in the input keep their
      // values.
      dict[key].Deserialize(values[key]);
    }

    RegenerateList();
  }

  public override object Serialize()
  {
    if (dirty) {
      RegenerateDict();
    }

    // Returns itself because MiniJSON writes an IDictionary by walking Keys and this indexer, so
    // each nested asset's Serialize result becomes one JSON field. This is why Keys and the
    // indexer work while the enumerators throw.
    return this;
  }

  public void RegenerateDict() {
    foreach (KeyValuePair keypair in vars) {
      // A blank key falls back to the asset's name, and a later row with the same name overwrites
      // an earlier one.
      dict[keypair.key != null && keypair.key != string.Empty ? keypair.key : keypair.value.name] = keypair.value;
    }
  }

  public void RegenerateList() {
    vars = new List<KeyValuePair>();
    foreach (string key in dict.Keys) {
      vars.Add(new KeyValuePair(){ key = key, value = dict[key] });
    }
  }

  /// <summary>
  /// Writes into an existing entry, like the indexer setter, rather than adding a new key.
  /// </summary>
  public void Add(object key, object value) => dict[(string)key].Deserialize(value);

  public void Clear()
  {
      throw new NotSupportedException();
  }

  public bool Contains(object key)
  {
      throw new NotSupportedException();
  }

  public IDictionaryEnumerator GetEnumerator()
  {
      throw new NotSupportedException();
  }

  public void Remove(object key)
  {
      throw new NotSupportedException();
  }

  public void CopyTo(Array array, int index)
  {
      throw new NotSupportedException();
  }

  IEnumerator IEnumerable.GetEnumerator()
  {
      throw new NotSupportedException();
  }
}






[CreateAssetMenuAttribute(menuName = "Variable/Double")]
public class DoubleVariable :  NumberVariable<double>{}



/// <summary>
/// A float set in the inspector, read as a plain float.
/// </summary>
[Serializable]
public class FloatReference {
  public float ConstantValue;

  public static implicit operator float(FloatReference reference) {
    return reference.ConstantValue;
  }
}




[ExecuteInEditMode]
public class FloatToImageFill : MonoBehaviour
{
    public Image image;
    public FloatVariable variable;
    public FloatReference min;
    public FloatReference max = new FloatReference() {ConstantValue = 100f};
    public bool continuous = false;

    void OnEnable() {
      if (image == null) {
        image = GetComponent<Image>();
      }
      Show();
      // With continuous on, Update redraws every frame instead, so no OnChange subscription is
      // made. OnDisable checks the same flag to undo the subscription.
      if (variable != null && !continuous) {
        variable.OnChange += Show;
      }
    }

    void Update() {
      if (continuous) {
        Show();
      }
    }

    void OnDisable() {
      if (variable != null && !continuous) {
        variable.OnChange -= Show;
      }
    }

    void Show() {
      if (image != null && variable != null) {
        // InverseLerp clamps to 0..1. For example, min 0, max 100 and a value of 25 give a fill of
        // 0.25.
        image.fillAmount = Mathf.InverseLerp(min, max, variable);
      }
    }
}

[ExecuteInEditMode]
public class FloatToSlider : MonoBehaviour
{
  public Slider slider;
  public FloatVariable variable;
  public FloatReference min;
  public FloatReference max;
  public bool continuous = false;

  void OnEnable() {
    if (slider == null) {
      slider = GetComponent<Slider>();
    }
    Show();
    if (variable != null && !continuous) {
      variable.OnChange += Show;
    }
  }

  void OnDisable() {
    if (variable != null && !continuous) {
      variable.OnChange -= Show;
    }
  }

  /// <summary>
  /// Unlike FloatToImageFill, this Show expects both slider and variable to be set.
  /// </summary>
  void Show() {
    slider.minValue = min;
    slider.maxValue = max;
    slider.value = variable;
  }

  void Update() {
    if (continuous) {
      Show();
    }
  }

}

[CreateAssetMenuAttribute(menuName = "Variable/Float")]
public class FloatVariable : NumberVariable<float>{}

/// <summary>
/// Groups the numeric variables and adds no members or constraint on T.
/// </summary>
public class NumberVariable<T> : Variable<T>{}

[CreateAssetMenu(menuName = "Variable/String")]
public class StringVariable : Variable<string>{}

/// <summary>
/// Asset holding one serialized value; OnChange runs only when a set changes it.
/// </summary>
public class Variable<T> : SScriptableObject {

  [SerializeField]
  private T value;

  public UnityEngine.Events.UnityAction OnChange;

  public T Value {
    get {
      return value;
    }
    set {
      // Uses the type's default equality, so assigning an equal value, such as the same string
      // text, raises no OnChange.
      if (!EqualityComparer<T>.Default.Equals(this.value, value)) {
        this.value = value;
        if (OnChange != null) OnChange();
      }
    }
  }

  /// <summary>
  /// Lets a Variable be used where a T is expected, for example in arithmetic or as a float
  /// argument.
  /// </summary>
  public static implicit operator T(Variable<T> variable) {
    return variable.Value;
  }

  public override object Serialize()
  {
    // The value is returned as is for the JSON writer, for example a float or a string.
    return Value;
  }

  /// <summary>
  /// Takes back what the JSON reader gives, e.g. a long into an int or a double into a float; null
  /// gives the default value.
  /// </summary>
  public override void Deserialize(object input)
  {
    Value = input == null ? default(T) : (T) Convert.ChangeType(input, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
  }
}
