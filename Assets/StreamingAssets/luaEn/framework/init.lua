-- The framework the pages use, loaded once the resources are in.
require "framework/PanelManager"
require "framework/LuaNativePlatform"
require "pages/LoginPage"
