-- 游戏的Lua入口：LuaManager.DoFile在它的脚本表中执行本文件，然后调用GameMain.Start
GameMain = {}

function GameMain.Start()
    CS.GameController.login:AddHttpServerListener(CS.HttpURL.NeteaseNetLogin, GameMain.OnNetLogin)
    local dataManager = CS.DataManager.GetInstance()
    dataManager:AddConfigResource("Q_AssetRegisterData")
    dataManager.onConfigLoadComplete = GameMain.OnConfigLoaded
    dataManager:load()
end

-- 配置加载完成：打开登录界面并开始SDK登录
function GameMain.OnConfigLoaded()
    CS.LuaHelper.OpenUI("UILoginModule", 1)
    CS.LuaHelper.SdkU3dLogin()
end

function GameMain.OnNetLogin(response)
    print("GameMain.OnNetLogin: " .. tostring(response.message))
end

function GameMain.OnMsg(args)
    print("GameMain.OnMsg: " .. tostring(args[0]) .. " " .. tostring(args[1]))
end
