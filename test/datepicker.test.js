const { test, before, after } = require("node:test");
const assert = require("node:assert/strict");
const { spawn } = require("node:child_process");
const { chromium } = require("playwright-core");

const url = "http://127.0.0.1:8080/Default.aspx";
let site, browser, page, alerts = 0;

before(async () => {
	site = spawn("example/run", { stdio: "inherit", detached: true });
	for (let i = 0; !(await fetch(url).then(r => r.ok, () => false)); i++)
	{
		assert.ok(i < 120, "the site did not start");
		await new Promise(r => setTimeout(r, 1000));
	}
	browser = await chromium.launch({ executablePath: "/usr/bin/chromium", args: ["--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--no-first-run"] });
	page = await browser.newPage();
	page.on("dialog", d =>
	{
		alerts++;
		d.dismiss();
	});
});

after(async () => {
	await browser?.close();
	process.kill(-site.pid);
});

const box = () => page.locator(".txt");

// Posts without leaving the box, so ChkCZDate does not run.
async function post(value, button)
{
	await box().evaluate((b, v) => b.value = v, value);
	await page.click(button);
	return page.textContent("#result");
}

test("first request shows today in the set box and the calendar button", async () => {
	await page.goto(url);
	const id = await box().getAttribute("id");
	assert.deepEqual(await box().evaluate(b => [b.value, b.style.width, b.tabIndex, b.getAttribute("onfocusout")]),
		[new Date().toLocaleDateString("en-US"), "120px", 3, `ChkCZDate(${id});showBox(${id});`]);
	assert.ok(await page.$eval("img[src='/images/Calendar1.gif']", i => i.naturalWidth > 0));
});

test("a postback reads the typed date back", async () => {
	await page.goto(url);
	assert.equal(await post("3/5/2024", "#show"), "ChsDate=2024-03-05 Date=3/5/2024 isEmpty=False");
	assert.equal(await box().inputValue(), "3/5/2024");
	assert.match(await post("", "#show"), /isEmpty=True$/);
	assert.equal(await post("abc", "#show"), "ChsDate= Date=1/1/0001 isEmpty=False");
	assert.equal(await box().inputValue(), "");
});

test("Clear empties the box and Set shows the date set in code", async () => {
	await page.goto(url);
	await post("3/5/2024", "#clear");
	assert.equal(await box().inputValue(), "");
	assert.equal(await post("3/5/2024", "#set"), "ChsDate= Date=1/15/2030 isEmpty=False");
	assert.equal(await box().inputValue(), "1/15/2030");
});

test("the calendar opens on the box's date and fills in the day clicked", async () => {
	await page.goto(url);
	await box().fill("3/5/2024");
	await page.click("img");
	await page.click("text='>'");
	await page.click("text='15'");
	await page.click("#show");
	assert.match(await page.textContent("#result"), /^ChsDate=2024-04-15 /);
});

test("leaving the box warns of and empties text that is no date, then runs the page's handler", async () => {
	await page.goto(url);
	for (const [typed, kept] of [["03/05/2024", "03/05/2024"], ["abc", ""], ["2/30/2024", ""], ["13/5/2024", ""]])
	{
		await box().fill(typed);
		await box().blur();
		assert.equal(await box().inputValue(), kept);
		assert.equal(await page.textContent("#seen"), kept);
	}
	assert.equal(alerts, 3);
});
