// Stand-in for the platform SDK's account record (BrivoRix.Unity3d.AccountInfo): an account id and nickname
// read from and written to LitJson data.
using System.Collections.Generic;
using LitJson;

namespace BrivoRix.Unity3d
{
    public class AccountInfo
    {
        public string accountId, nickname;

        public JsonData toJsonData()
        {
            JsonData json = new JsonData();
            json["accountId"] = accountId;
            json["nickname"] = nickname;
            return json;
        }

        public static AccountInfo fromJsonData(JsonData json)
        {
            AccountInfo a = new AccountInfo();
            a.accountId = NtOrderInfo.Field(json, "accountId");
            a.nickname = NtOrderInfo.Field(json, "nickname");
            return a;
        }

        public static List<AccountInfo> ListFromJsonData(JsonData json)
        {
            List<AccountInfo> list = new List<AccountInfo>();
            if (json != null && json.IsArray)
            {
                for (int i = 0; i < json.Count; i++) list.Add(fromJsonData(json[i]));
            }
            return list;
        }
    }
}
