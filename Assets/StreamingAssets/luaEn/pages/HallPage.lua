-- The second page: its protocol schemas (bundle "PB"), an atlas, and one panel whose background
-- texture is set from the texture folder. EnterPage keeps the page for the calls made on it.
HallPage = {}

local function bundle(name, type, path)
  local a = System.Collections.ArrayList.New()
  a:Add(name) a:Add(name) a:Add("Hall") a:Add(type) a:Add(path)
  return a
end

function HallPage.GetAssetDependencies(page)
  return bundle("PB", "bundle", "bundle/hall/PB"), bundle("Atlas_Hall", "Atlas", "bundle/hall/Atlas_Hall"),
    bundle("Surface_Hall", "bundle", "bundle/hall/Surface_Hall")
end

function HallPage.OnLoadPagePanelAssetBundleList(page)
  return "Surface_Hall"
end

function HallPage.OnLoadPagePanel(page)
  return "Surface_Hall"
end

function HallPage.GetUITextureConfig(page)
  return '{"Surface_Hall": [{"path": "Background", "textureName": "hall/Texture_HallBack.png"}]}'
end

function HallPage.GetPBList(page)
  return "Hall"
end

function HallPage.OnPageInitialized(page)
  print("HallPage.OnPageInitialized")
end

function HallPage.EnterPage(page)
  print("HallPage.EnterPage")
  HallPage.page = page
end
