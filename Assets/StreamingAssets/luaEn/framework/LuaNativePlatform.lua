-- Native results and the app's life cycle, as the C# hands them to Lua.
LuaNativePlatform = {}

function LuaNativePlatform.DrawBackPage()
  print("LuaNativePlatform.DrawBackPage")
end
