-- The first page: one panel bundle, whose background texture is set from the texture folder.
LoginPage = {}

local function bundle(name, belong, path)
  local a = System.Collections.ArrayList.New()
  a:Add(name) a:Add(name) a:Add(belong) a:Add("bundle") a:Add(path)
  return a
end

function LoginPage.GetAssetDependencies(page)
  return bundle("Surface_Login", "Host", "bundle/host/Surface_Login")
end

function LoginPage.OnLoadPagePanelAssetBundleList(page)
  return "Surface_Login"
end

function LoginPage.OnLoadPagePanel(page)
  return "Surface_Login"
end

function LoginPage.GetUITextureConfig(page)
  return '{"Surface_Login": [{"path": "Background", "textureName": "Texture_LoginBack.png"}]}'
end

function LoginPage.GetPBList(page)
end

function LoginPage.OnPageInitialized(page)
  print("LoginPage.OnPageInitialized")
end

function LoginPage.EnterPage(page)
  print("LoginPage.EnterPage")
  EventUtil.AddClickHandler(UnityEngine.GameObject.Find("GUI/Camera/Anchor"), LoginPage.OnClick)
end

-- A click on the UI's root: prints it and its scale, which its UIAdapter fits to the screen.
function LoginPage.OnClick(go)
  local scale = go:GetComponent("Transform").localScale
  print("LoginPage.OnClick", go, scale.x, scale.y)
end
