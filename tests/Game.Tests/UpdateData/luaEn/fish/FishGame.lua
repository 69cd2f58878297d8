-- A child game's Lua, installed by ChildGame.Install("fishflist").
print("FishGame.lua")
