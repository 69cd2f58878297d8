-- Native results and the app's life cycle, as the C# hands them to Lua.
LuaNativePlatform = {}

function LuaNativePlatform.DrawBackPage()
  print("LuaNativePlatform.DrawBackPage")
end

-- The callbacks of NativePlatformMessageManager: each prints what it receives.
for _, name in ipairs({"PlatformLoginSuccess", "NativePlatformFailure", "NativePlatformSucces",
    "AppleAppPurchaseSuccess", "PurchaseSuccessQueryInsureInfo", "PurchaseSuccessQueryPayOrderItemConfig",
    "OnSendSpeakChat", "OnSendSpeakChatFail", "OnSpeakChatStop", "WebNotifyGotoPayment",
    "AvatarUploadFailure", "AvatarUploadSuccess", "AvatarDownloadFailure", "AvatarDownloadSuccess",
    "OnApplicationFocus", "OnApplicationPause", "OnApplicationQuit"}) do
  LuaNativePlatform[name] = function(...) print("LuaNativePlatform." .. name, ...) end
end
