-- The framework the pages use, loaded once the resources are in.
require "framework/PanelManager"
require "framework/LuaNativePlatform"
require "framework/ProxyManager"
require "framework/GolbalPbco"
require "framework/ChildGame"
require "pages/LoginPage"
require "pages/HallPage"
require "pages/FishPage"
