// Stand-in for the platform SDK's order record (BrivoRix.Unity3d.NtOrderInfo, OrderStatus): the fields the game
// reads, filled from the SDK's order JSON (LitJson data).
using System.Globalization;
using LitJson;

namespace BrivoRix.Unity3d
{
    public class NtOrderInfo
    {
        public string orderId, productId, orderDesc, transactionReceipt;
        public int productCount, orderStatus;
        public float productCurrentPrice;

        public static NtOrderInfo FromJsonData(JsonData json)
        {
            NtOrderInfo o = new NtOrderInfo();
            o.orderId = Field(json, "orderId");
            o.productId = Field(json, "productId");
            o.orderDesc = Field(json, "orderDesc");
            o.transactionReceipt = Field(json, "transactionReceipt");
            int.TryParse(Field(json, "productCount"), out o.productCount);
            int.TryParse(Field(json, "orderStatus"), out o.orderStatus);
            float.TryParse(Field(json, "productCurrentPrice"), NumberStyles.Float, CultureInfo.InvariantCulture, out o.productCurrentPrice);
            return o;
        }

        // The text of a member of a JSON object, or null.
        internal static string Field(JsonData json, string key)
        {
            if (json == null || !json.IsObject || !json.ContainsKey(key) || json[key] == null) return null;
            return json[key].IsDouble ? ((double)json[key]).ToString(CultureInfo.InvariantCulture) : json[key].ToString();
        }
    }

    public class OrderStatus
    {
        public const int OS_SDK_CHECKING = 1;
        public const int OS_SDK_CHECK_OK = 2;
    }
}
