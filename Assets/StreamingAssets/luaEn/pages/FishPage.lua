-- The fish game's page: one panel bundle holding the pools, Playing3D and the seats' coin stacks.
FishPage = {}

function FishPage.GetAssetDependencies(page)
  local a = System.Collections.ArrayList.New()
  a:Add("Surface_Fish") a:Add("Surface_Fish") a:Add("LKPY") a:Add("bundle") a:Add("bundle/lkpy/Surface_Fish")
  return a
end

function FishPage.OnLoadPagePanelAssetBundleList(page)
  return "Surface_Fish"
end

function FishPage.OnLoadPagePanel(page)
  return "Surface_Fish"
end

function FishPage.GetUITextureConfig(page)
end

function FishPage.GetPBList(page)
end

function FishPage.OnPageInitialized(page)
  print("FishPage.OnPageInitialized")
end

function FishPage.EnterPage(page)
  print("FishPage.EnterPage")
  page:toggleShow({panelName = "Surface_Fish"}, true)
end

-- The fish game's results, called by the flying coins, prizes and coin stacks.
function Playing_ShowCatchTargetCoinZhu(chair, score, gun)
  print("Playing_ShowCatchTargetCoinZhu " .. chair .. " " .. score .. " " .. gun)
end

function Playing_ShowCatchChestCoin(chair, score, gun)
  print("Playing_ShowCatchChestCoin " .. chair .. " " .. score .. " " .. gun)
end

function Playing_ShowCatchPresent(chair, score, gun)
  print("Playing_ShowCatchPresent " .. chair .. " " .. score .. " " .. gun)
end

function Playing_FixCatchTargetScore(chair, score)
  print("Playing_FixCatchTargetScore " .. chair .. " " .. score)
end
