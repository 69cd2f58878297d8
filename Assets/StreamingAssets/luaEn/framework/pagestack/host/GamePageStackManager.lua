-- The page stack's Lua side: it extends the GamePageStackManager table that the C# registered.
function GamePageStackManager.OnInitGameEnv(unityVersion, ...)
  print("GamePageStackManager.OnInitGameEnv " .. unityVersion)
end

function GamePageStackManager.OnInitGameRuntimePlatform(isAndroid, isIOS)
  print("GamePageStackManager.OnInitGameRuntimePlatform " .. tostring(isAndroid) .. " " .. tostring(isIOS))
end

function GamePageStackManager.OnInitLoadStackLevel()
end

-- Enters the first page; the splash page is unloaded once it is in.
function GamePageStackManager.Run()
  print("GamePageStackManager.Run")
  GamePageStackManager.Instance:GoToPage("Host", "LoginPage", false, 2)
end
