-- The services the game's Lua reaches through the wraps: HTTP, the message bus, a button's click and a
-- delayed call. LuaServicesTests runs it from the data folder as the game runs its Lua; every callback
-- prints what it receives.
LuaServices = {}

function LuaServices.OnHttp(url, result, err, kind) print("http", kind, url, result, err) end
function LuaServices.OnMessage(...) print("message", ...) end
function LuaServices.OnClick(...) print("click", ...) end
function LuaServices.OnDelay(...) print("delay", ...) end

function LuaServices.Start(base, button, runner)
	LuaHttpMediator.AddRequest(base .. "text", LuaServices.OnHttp, "get")
	LuaHttpMediator.AddTexture2DRequest(base .. "image.png", LuaServices.OnHttp, "texture")
	LuaHttpMediator.AddFormRequest(base .. "form", { name = "player" }, LuaServices.OnHttp, "form")
	CSFrameMessager.RegisterLuaMessageListener("LuaServices", LuaServices.OnMessage)
	CSFrameMessager.Notify("LuaServices", "from lua")
	EventUtil.AddClickHandler(button, LuaServices.OnClick, "extra")
	runner:PushLuaFunctionCallRunInDelay(LuaServices.OnDelay, 3, 0.5, "tick")
end

function LuaServices.Stop(button)
	CSFrameMessager.RemoveLuaMessageListener("LuaServices", LuaServices.OnMessage)
	EventUtil.RemoveClickHandler(button, LuaServices.OnClick)
	print("removed")
end
