// Stand-in for the Facebook SDK for Unity (a billing and sign-in service, not rebuilt): the example
// menu base that src/Facebook/Unity/Example/Pay.cs builds on, and FB.Canvas.Pay. No payment is ever
// made: Pay's callback always gets a cancelled, not-paid result for the product asked.
using UnityEngine;

namespace Facebook.Unity
{
    public interface IResult
    {
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface IPayResult : IResult { }

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public static class FB
    {
        public static class Canvas
        {
            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
            {
                if (callback != null)
                    callback(new PayResult(MiniJSON.Json.Serialize(new System.Collections.Generic.Dictionary<string, object> { { "product", product }, { "quantity", quantity }, { "status", "cancelled" } })));
            }

            class PayResult : IPayResult
            {
                public PayResult(string rawResult) { RawResult = rawResult; }

                public bool Cancelled => true;
                public string RawResult { get; }
            }
        }
    }
}

namespace Facebook.Unity.Example
{
    /// <summary>
    /// An IMGUI menu: OnGUI draws GetGui; the last result is kept and logged.
    /// </summary>
    public abstract class MenuBase : MonoBehaviour
    {
        public IResult LastResponse { get; private set; }

        protected abstract void GetGui();

        void OnGUI() => GetGui();

        protected void LabelAndTextField(string label, ref string text)
        {
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
        }

        protected bool Button(string label) => GUILayout.Button(label);

        protected void HandleResult(IResult result)
        {
            LastResponse = result;
            Debug.Log(result.RawResult);
        }
    }
}
