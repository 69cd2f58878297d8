-- Child games: Install starts one through the C# GameManager, which reports the install to these
-- listeners.
ChildGame = {}

function ChildGame.Install(name)
  ioo.gameManager:OnInstallChildGame(name)
end

for _, m in ipairs({ "Install_Start", "Install_Progress", "Install_Success", "Install_Fail" }) do
  CSFrameMessager.RegisterLuaMessageListener(m, function(...) print(m, ...) end)
end
