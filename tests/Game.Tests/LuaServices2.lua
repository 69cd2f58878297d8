-- The services Lua reaches: audio, a path tween, a shader value, GameDebug's filter and a score.
-- LuaServices2Tests runs it from the data folder as the game runs its Lua; each result is printed.
LuaServices2 = {}

function LuaServices2.Run(mover, shader)
	local audio = ioo.gameManager.audioMgr
	print("PlayMusic", audio:PlayMusic("background_sound", 0.8, true))
	print("PlaySFX", audio:PlaySFX("click", 1, false, 2))
	audio:MusicOff(true)
	audio:SFXOff(true)
	print("muted", audio.isOffMusic, audio.isOffSFX)
	audio:MusicOff(false)
	audio:SFXOff(false)
	print("unmuted", audio.isOffMusic, audio.isOffSFX)

	DOTweenUtil.DOAddPath({x = 0, y = 0, z = 0})
	DOTweenUtil.DOAddPath({x = 3, y = 0, z = 0})
	DOTweenUtil.DOAddPath({x = 3, y = 4, z = 0})
	DOTweenUtil.DOPath(mover, 10, 0, 1, 10, false)
	DOTweenUtil.SetEase(mover, 1)
	DOTweenUtil.OnStepComplete(mover, function(i) print("step", i) end)
	DOTweenUtil.OnComplete(mover, function(t)
		local p = t.position
		print(string.format("path done at (%g, %g, %g)", p.x, p.y, p.z), "_Cut", shader.tex.material:GetFloat("_Cut"))
	end)

	shader:AlterFloat(0.5, "_Cut")

	GameDebug.Filter = "Normal|Audio"
	GameDebug.Log("audio log shown", "Audio")
	GameDebug.Log("net log hidden", "Net")
	print("score", prinotor.lib.utils.StringHelper.FormatScore(123456))
end
