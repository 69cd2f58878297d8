-- Runs first, when the game starts its Lua VM.
print("game.lua: Lua VM started")
